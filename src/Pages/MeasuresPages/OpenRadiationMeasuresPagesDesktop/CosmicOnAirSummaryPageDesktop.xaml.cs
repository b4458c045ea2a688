/*
 * Builds the desktop summary view for a cosmic-on-air measurement entirely in code. It is a
 * scrolling column of data-bound labels, a colored gauge, a chart, checkboxes, text and coordinate
 * inputs, tags, and a bottom bar with close and save buttons. Every value is bound by
 * property-path string against the view's BindingContext, so a misspelt path silently leaves its
 * field empty. Small static factories build the repeated rows, columns, separators and inputs, and
 * colors and converters are looked up by key in the application resources. Taps, clicks and
 * checkbox changes are routed to the class's handler methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using VeldeLia.Desktop.Components.GlobalComponents;
using VeldeLia.Desktop.Components.GlobalComponents.Buttons;
using VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.Inputs;

namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

[XamlFilePath("Desktop\\Pages\\MeasuresPages\\OpenRadiationMeasuresPagesDesktop\\CosmicOnAirSummaryPageDesktop.xaml")]
public partial class CosmicOnAirSummaryPageDesktop : ContentView
{
    private ScrollView scrollView;
    private Label PageTitle;
    private Editor EditorEntry;

    /// <summary>
    /// Promises the compiler that all three fields are assigned when this returns; each is set
    /// below, and dropping one assignment would bring back nullable warnings.
    /// </summary>
    [MemberNotNull(nameof(scrollView), nameof(PageTitle), nameof(EditorEntry))]
    private void InitializeComponent()
    {
        var rootLayout = new FlexLayout { Direction = FlexDirection.Column };

        scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            VerticalScrollBarVisibility = ScrollBarVisibility.Default
        };
        FlexLayout.SetBasis(scrollView, new FlexBasis(0.9f, true));

        var pageLayout = new FlexLayout
        {
            Direction = FlexDirection.Column,
            HeightRequest = 2200,
            JustifyContent = FlexJustify.End,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        // Header with the back button
        var headerBar = new HorizontalStackLayout
        {
            BackgroundColor = GetColor("DarkGray500"),
            HeightRequest = 40
        };
        var backButton = new HorizontalStackLayout
        {
            Margin = new Thickness(5, 0),
            WidthRequest = 120
        };
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        backButton.GestureRecognizers.Add(backTap);
        backButton.Children.Add(new Image
        {
            HeightRequest = 20,
            Source = ImageSource.FromFile("back_arrow.png"),
            WidthRequest = 20
        });
        backButton.Children.Add(new Label
        {
            FontFamily = "TitilliumWebRegular",
            Text = AppRes.MeasureSettingsPage_DesktopButton_Back,
            TextColor = Colors.White,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center
        });
        headerBar.Children.Add(backButton);
        pageLayout.Children.Add(headerBar);

        PageTitle = new Label
        {
            FontFamily = "TitilliumWebBold",
            FontSize = 24,
            HeightRequest = 60,
            Margin = new Thickness(20, 0),
            Text = AppRes.MeasureSummaryPage_DesktopPageTitle_MeasureSummary,
            TextColor = GetColor("VallatraBlue"),
            VerticalTextAlignment = TextAlignment.Center
        };
        pageLayout.Children.Add(PageTitle);

        var contentLayout = new VerticalStackLayout
        {
            HeightRequest = 1250,
            WidthRequest = 640
        };
        FlexLayout.SetAlignSelf(contentLayout, FlexAlignSelf.Center);

        // Measure title
        contentLayout.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_MeasureTitle });
        var measureTitleEntry = new SimpleEntryDesktop
        {
            HeightRequest = 70,
            Padding = new Thickness(0),
            VerticalOptions = LayoutOptions.Center
        };
        measureTitleEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 25);
        measureTitleEntry.SetBinding(SfTextInputLayout.StrokeProperty, "MeasureTitleBorderColor");
        measureTitleEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "MeasureTitle");
        contentLayout.Children.Add(measureTitleEntry);

        // Sensor and badge
        var sensorRow = CreateRow(new Thickness(0, 0, 0, 30));
        sensorRow.Children.Add(CreateInfoColumn(200, AppRes.MeasureSummaryPage_InformationTitle_Sensor, "MeasureSensor"));
        sensorRow.Children.Add(new CosmicOnAirBadgeDesktop());
        contentLayout.Children.Add(sensorRow);

        // Date, hour and duration
        var dateRow = CreateRow(new Thickness(0, 10, 0, 25));
        dateRow.Children.Add(CreateInfoColumn(180, AppRes.MeasureSummaryPage_InformationTitle_MeasureDate, "MeasureStartDate"));
        dateRow.Children.Add(CreateInfoColumn(150, AppRes.MeasureSummaryPage_InformationTitle_StartHour, "MeasureStartHour"));
        dateRow.Children.Add(CreateInfoColumn(110, AppRes.MeasureSummaryPage_InformationTitle_Duration, "MeasureDuration"));
        contentLayout.Children.Add(dateRow);

        // Number of measures, minimal duration and environment
        var countRow = CreateRow(new Thickness(0, 5, 0, 15));
        countRow.Children.Add(CreateInfoColumn(200, AppRes.MeasureSummaryPage_InformationTitle_NumberOfMeasures, "NumberOfOpenRadiationMeasures"));
        countRow.Children.Add(CreateInfoColumn(180, AppRes.MeasureSummaryPage_InformationTitle_MinimalDuration, "MinimalMeasureDuration"));
        countRow.Children.Add(CreateInfoColumn(110, AppRes.MeasureSummaryPage_InformationTitle_Environment, "MeasureEnvironment"));
        contentLayout.Children.Add(countRow);

        contentLayout.Children.Add(CreateSeparator("Gray700"));

        // Count rate and dose rate
        var rateRow = CreateRow(new Thickness(0, 15, 0, 20));
        rateRow.Children.Add(CreateDataColumn(150, AppRes.MeasureSummaryPage_DataTitle_CountRate, "MeasureCountRate", "UnityCountRate"));
        rateRow.Children.Add(CreateDataColumn(200, AppRes.MeasureSummaryPage_DataTitle_DoseRate, "MeasureDoseRate", "UnityDoseRate"));
        contentLayout.Children.Add(rateRow);

        contentLayout.Children.Add(CreateSeparator("Gray700"));

        // Measured dose and monthly dose
        var doseRow = CreateRow(new Thickness(0, 10, 0, 20));
        doseRow.Children.Add(CreateDataColumn(110, AppRes.MeasureSummaryPage_Title_MeasuredDose, "MeasureCumulativeDose", "UnityCumulativeDose"));
        var monthlyDoseColumn = CreateDataColumn(200, AppRes.MeasureSummaryPage_Title_MonthlyDose, "MeasureCumulativeDoseInMonth", "UnityCumulativeDoseInMonth");
        monthlyDoseColumn.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleMeasureCumulativeDoseInMonth");
        doseRow.Children.Add(monthlyDoseColumn);
        contentLayout.Children.Add(doseRow);

        // Regulation areas gauge
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 0, 0, 5),
            Text = AppRes.MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas
        });
        var regulationGauge = new SfLinearGauge
        {
            Margin = new Thickness(0, 0, 0, 5),
            ShowLabels = false,
            ShowTicks = false,
            LineStyle = new LinearLineStyle
            {
                Fill = GetBrush("DarkGray500"),
                Thickness = 12
            }
        };
        regulationGauge.Ranges.Add(CreateGaugeRange(0, 16, "#FFFFFF"));
        regulationGauge.Ranges.Add(CreateGaugeRange(16, 32, "#B7DFE1"));
        regulationGauge.Ranges.Add(CreateGaugeRange(32, 48, "#109300"));
        regulationGauge.Ranges.Add(CreateGaugeRange(48, 64, "#FEFD00"));
        regulationGauge.Ranges.Add(CreateGaugeRange(64, 81, "#F79934"));
        regulationGauge.Ranges.Add(CreateGaugeRange(81, 100, "#FD0000"));
        var gaugePointer = new LinearShapePointer
        {
            Alignment = GaugeAlignment.Center,
            Fill = GetBrush("DarkGray500"),
            Position = Syncfusion.Maui.Gauges.GaugeElementPosition.Cross,
            ShapeHeight = 35,
            ShapeType = Syncfusion.Maui.Gauges.ShapeType.Rectangle,
            ShapeWidth = 5
        };
        gaugePointer.SetBinding(LinearPointer.ValueProperty, "ProgressBarValue");
        regulationGauge.MarkerPointers.Add(gaugePointer);
        contentLayout.Children.Add(regulationGauge);

        var areaFrame = new Frame
        {
            BorderColor = Colors.LightGray,
            CornerRadius = 0,
            HasShadow = false,
            Padding = new Thickness(0, 10, 0, 10)
        };
        areaFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("MeasureColor", converter: (IValueConverter)GetResource("StringToColor")));
        var areaLabel = new Label
        {
            FontSize = 13,
            HorizontalTextAlignment = TextAlignment.Center,
            TextColor = Colors.Black,
            VerticalTextAlignment = TextAlignment.Center
        };
        areaLabel.SetBinding(Label.TextProperty, "MeasureAreaTitle");
        areaFrame.Content = areaLabel;
        contentLayout.Children.Add(areaFrame);

        contentLayout.Children.Add(CreateSeparator("Gray700", new Thickness(0)));

        // Dose rate chart
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.OpenRadiationDetailPage_DataTitle_DoseRateEvolution
        });
        var doseRateChart = new EndMeasureDoseRateChartDesktop { Margin = new Thickness(0, 0, 0, 10) };
        doseRateChart.SetBinding(EndMeasureDoseRateChartDesktop.SourceProperty, "ListOfMeasures");
        contentLayout.Children.Add(doseRateChart);

        contentLayout.Children.Add(CreateSeparator("Gray700"));

        // Cumulative dose saving
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Text = AppRes.OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose,
            VerticalTextAlignment = TextAlignment.Center
        });
        contentLayout.Children.Add(CreateCheckBoxRow(new Thickness(0, 5, 0, 0), ProfessionalCheckBox_OnCheckedChanged,
            "IsCheckedSaveProfessionalDoseCheckbox", AppRes.OpenRadiationSummaryPage_CheckboxTitle_Professionnal));
        contentLayout.Children.Add(CreateCheckBoxRow(new Thickness(0, 5, 0, 0), OtherCheckBox_OnCheckedChanged,
            "IsCheckedSaveOtherDoseCheckbox", AppRes.OpenRadiationSummaryPage_CheckboxTitle_Recreation));
        contentLayout.Children.Add(CreateCheckBoxRow(new Thickness(0, 5, 0, 10), NotSaveCheckBox_OnCheckedChanged,
            "IsCheckedNotSaveDoseCheckbox", AppRes.OpenRadiationSummaryPage_CheckboxTitle_NotSave));

        contentLayout.Children.Add(CreateSeparator("Gray700"));

        // Flight number
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.CosmicOnAirSummaryPage_TitleData_MeasureEnvironment
        });
        contentLayout.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_FlyNumber, 10, "FlyNumber"));

        contentLayout.Children.Add(CreateSeparator("Gray500", new Thickness(0)));

        // Airports
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.CosmicOnAirSummaryPage_TitleData_Airport
        });
        var airportRow = CreateRow();
        airportRow.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_DepartureAirport, 500, "DepartureAirport"));
        airportRow.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_ArrivalAirport, 500, "ArrivalAirport"));
        contentLayout.Children.Add(airportRow);

        contentLayout.Children.Add(CreateSeparator("Gray500", new Thickness(0)));

        // Localisation
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation
        });
        var localisationRow = CreateRow();
        localisationRow.Children.Add(CreateCoordinateInput(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Latitude, "LatitudeEntry"));
        localisationRow.Children.Add(CreateCoordinateInput(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Longitude, "LongitudeEntry", "longitude"));
        contentLayout.Children.Add(localisationRow);

        contentLayout.Children.Add(CreateSeparator("Gray500", new Thickness(0)));

        // Weather
        contentLayout.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 20),
            Text = AppRes.CosmicOnAirSummaryPage_InfoTitle_Weather
        });
        var weatherLayout = new HorizontalStackLayout();
        var noThunderstormButton = new OpenRadiationEnvironmentButtonDesktop
        {
            ImageSource = ImageSource.FromFile("no_thunderstorm.png"),
            Text = AppRes.CosmicOnAirSummaryPage_Button_NoThunderstorm
        };
        noThunderstormButton.SetBinding(SfButton.BackgroundProperty, "ButtonNoThunderstormColor");
        noThunderstormButton.Clicked += NoThunderstormButton_OnClicked;
        weatherLayout.Children.Add(noThunderstormButton);
        var thunderstormButton = new OpenRadiationEnvironmentButtonDesktop
        {
            ImageSource = ImageSource.FromFile("thunderstorm.png"),
            Margin = new Thickness(20, 0, 0, 0),
            Text = AppRes.CosmicOnAirSummaryPage_Button_ThunderstormCrossing
        };
        thunderstormButton.SetBinding(SfButton.BackgroundProperty, "ButtonThunderstormColor");
        thunderstormButton.Clicked += ThunderstormButton_OnClicked;
        weatherLayout.Children.Add(thunderstormButton);
        contentLayout.Children.Add(weatherLayout);

        contentLayout.Children.Add(CreateSeparator("Gray700", new Thickness(0, 10, 0, 0)));

        // Comment
        var commentTitleLayout = new HorizontalStackLayout
        {
            HeightRequest = 20,
            Margin = new Thickness(0, 8, 0, 8)
        };
        commentTitleLayout.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_Comment });
        commentTitleLayout.Children.Add(new LabelOptionnalDesktop
        {
            Margin = new Thickness(4, 0, 0, 0),
            Text = AppRes.MeasureSummaryPage_Information_Optionnal,
            VerticalOptions = LayoutOptions.End
        });
        contentLayout.Children.Add(commentTitleLayout);

        EditorEntry = new Editor
        {
            AutoSize = EditorAutoSizeOption.TextChanges,
            FontFamily = "LatoRegular",
            TextColor = GetColor("DarkGray500")
        };
        EditorEntry.SetBinding(Editor.TextProperty, "MeasureComment");
        var commentLayout = new SfTextInputLayout
        {
            ContainerBackground = Brush.White,
            ContainerType = Syncfusion.Maui.Core.ContainerType.Filled,
            HeightRequest = 200,
            InputViewPadding = new Thickness(10, 0),
            Stroke = GetColor("DarkGray500"),
            Content = EditorEntry
        };
        contentLayout.Children.Add(commentLayout);

        contentLayout.Children.Add(CreateSeparator("Gray700"));

        // Tags
        var tagTitleLayout = new HorizontalStackLayout { Margin = new Thickness(0, 8, 0, 8) };
        tagTitleLayout.Children.Add(new LabelTitleDesktop
        {
            HeightRequest = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 25 : 20,
            Text = "Tag(s)",
            VerticalTextAlignment = TextAlignment.Center
        });
        tagTitleLayout.Children.Add(new LabelOptionnalDesktop
        {
            HeightRequest = 20,
            Margin = new Thickness(4, 0, 0, 0),
            Text = AppRes.MeasureSummaryPage_Information_Optionnal,
            VerticalTextAlignment = TextAlignment.Center
        });
        contentLayout.Children.Add(tagTitleLayout);

        var tagChips = new SfChipGroup
        {
            ChipBackground = Brush.White,
            ChipCornerRadius = new CornerRadius(20),
            ChipPadding = new Thickness(8, 8, 0, 0),
            ChipStroke = GetBrush("Gray500"),
            ChipTextColor = GetColor("VallatraBlue"),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            ChipLayout = new FlexLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Wrap = FlexWrap.Wrap
            }
        };
        tagChips.SetBinding(SfChipGroup.ItemsSourceProperty, "Taglist");
        contentLayout.Children.Add(tagChips);

        var tagEntryRow = new FlexLayout { Direction = FlexDirection.Row };
        var tagEntry = new SimpleEntryDesktop
        {
            HeightRequest = 65,
            Hint = "Tag",
            ShowHint = true
        };
        FlexLayout.SetBasis(tagEntry, new FlexBasis(0.6f, true));
        tagEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 500);
        tagEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "TagsEntryValue");
        tagEntryRow.Children.Add(tagEntry);
        var addTagButton = new Button
        {
            BackgroundColor = Colors.Transparent,
            FontFamily = "TitilliumWebBold",
            FontSize = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 18 : 14,
            HeightRequest = 40,
            Margin = new Thickness(0, 5, 0, 0),
            Padding = new Thickness(10, 0, 0, 0),
            Text = AppRes.CosmicOnAirSummaryPage_Button_AddTag,
            TextColor = GetColor("VallatraBlue"),
            VerticalOptions = LayoutOptions.Center
        };
        addTagButton.Clicked += AddTagButton_OnClicked;
        tagEntryRow.Children.Add(addTagButton);
        contentLayout.Children.Add(tagEntryRow);

        pageLayout.Children.Add(contentLayout);
        scrollView.Content = pageLayout;
        rootLayout.Children.Add(scrollView);

        // Bottom action bar
        var bottomBar = new ActionBottomBarDesktop();
        var bottomButtons = new FlexLayout
        {
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.SpaceEvenly,
            Margin = new Thickness(0, 40, 0, 0)
        };
        var closeButton = new WhiteActionButtonDesktop { Text = AppRes.MeasureDetailPage_Button_Close };
        closeButton.Clicked += CloseButton_Clicked;
        bottomButtons.Children.Add(closeButton);
        var saveButton = new DarkActionButtonDesktop { Text = AppRes.MeasureSummaryPage_Button_Save };
        saveButton.Clicked += SaveMeasure_OnClicked;
        bottomButtons.Children.Add(saveButton);
        bottomBar.Children.Add(bottomButtons);
        rootLayout.Children.Add(bottomBar);

        Content = rootLayout;
    }

    /// <summary>
    /// Needs Application.Current to exist and the key to be present in its resources, otherwise the
    /// lookup fails while the view is being built.
    /// </summary>
    private static object GetResource(string key) => Application.Current.Resources[key];

    /// <summary>
    /// The resource must really be a Color; any other type throws on the cast.
    /// </summary>
    private static Color GetColor(string key) => (Color)GetResource(key);

    private static Brush GetBrush(string key)
    {
        // Accepts a resource stored either as a Brush or as a Color, wrapping a Color in a
        // SolidColorBrush; anything else throws on the cast.
        object resource = GetResource(key);
        return resource as Brush ?? new SolidColorBrush((Color)resource);
    }

    private static FlexLayout CreateRow(Thickness? margin = null)
    {
        var row = new FlexLayout
        {
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.SpaceBetween
        };
        // With no margin the row keeps the layout default, as for the airport and localisation
        // rows.
        if (margin.HasValue)
        {
            row.Margin = margin.Value;
        }
        return row;
    }

    private static Line CreateSeparator(string colorKey, Thickness? margin = null)
    {
        // A Line drawn through its BackgroundColor at one unit high, so it shows as a thin filled
        // bar rather than a stroked line.
        var separator = new Line
        {
            BackgroundColor = GetColor(colorKey),
            HeightRequest = 1
        };
        if (margin.HasValue)
        {
            separator.Margin = margin.Value;
        }
        return separator;
    }

    private static VerticalStackLayout CreateInfoColumn(double width, string title, string valuePath)
    {
        var column = new VerticalStackLayout { WidthRequest = width };
        column.Children.Add(new LabelSubtitleDesktop { Text = title });
        var value = new LabelLittleDatasDesktop();
        value.SetBinding(Label.TextProperty, valuePath);
        column.Children.Add(value);
        return column;
    }

    private static VerticalStackLayout CreateDataColumn(double width, string title, string valuePath, string unityPath)
    {
        var column = new VerticalStackLayout { WidthRequest = width };
        column.Children.Add(new LabelTitleDesktop { Text = title });
        var valueLayout = new FlexLayout();
        // A relative basis of 1 lets the value and unit row take the full width of the column.
        FlexLayout.SetBasis(valueLayout, new FlexBasis(1f, true));
        var value = new LabelBigDatasDesktop();
        value.SetBinding(Label.TextProperty, valuePath);
        valueLayout.Children.Add(value);
        var unity = new LabelUnityDesktop();
        unity.SetBinding(Label.TextProperty, unityPath);
        valueLayout.Children.Add(unity);
        column.Children.Add(valueLayout);
        return column;
    }

    private static HorizontalStackLayout CreateCheckBoxRow(Thickness margin, EventHandler<CheckedChangedEventArgs> checkedChanged, string isCheckedPath, string title)
    {
        var row = new HorizontalStackLayout { Margin = margin };
        var checkBox = new CheckBox { Color = GetColor("VallatraBlue") };
        // The handler is attached before the binding, so a bound value that flips IsChecked,
        // including the first one applied from the context, also raises it.
        checkBox.CheckedChanged += checkedChanged;
        checkBox.SetBinding(CheckBox.IsCheckedProperty, isCheckedPath);
        row.Children.Add(checkBox);
        row.Children.Add(new LabelSubtitleDesktop
        {
            Text = title,
            VerticalTextAlignment = TextAlignment.Center
        });
        return row;
    }

    private static SimpleEntryDesktop CreateTextEntry(string hint, int maxLength, string valuePath)
    {
        var entry = new SimpleEntryDesktop
        {
            HeightRequest = 65,
            Hint = hint,
            HorizontalOptions = LayoutOptions.Start,
            ShowHint = true,
            WidthRequest = 170
        };
        entry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, maxLength);
        entry.SetBinding(SimpleEntryDesktop.TextValueProperty, valuePath);
        return entry;
    }

    private static SfTextInputLayout CreateCoordinateInput(string hint, string valuePath, string placeholder = null)
    {
        // The custom format pads to three integer digits and five decimals, so 2.5 shows as
        // 002.50000 and -45.1 as -045.10000.
        var numericEntry = new SfNumericEntry
        {
            CustomFormat = "000.00000",
            HeightRequest = 60,
            TextColor = GetColor("DarkGray100")
        };
        // Only the longitude input passes a placeholder; latitude keeps the control's default.
        if (placeholder != null)
        {
            numericEntry.Placeholder = placeholder;
        }
        numericEntry.SetBinding(SfNumericEntry.ValueProperty, valuePath);

        return new SfTextInputLayout
        {
            ContainerBackground = Brush.White,
            ContainerType = Syncfusion.Maui.Core.ContainerType.Filled,
            HeightRequest = 65,
            Hint = hint,
            Margin = new Thickness(0, 3, 0, 0),
            OutlineCornerRadius = 9,
            ShowHint = true,
            WidthRequest = 170,
            Content = numericEntry
        };
    }

    private static LinearRange CreateGaugeRange(double startValue, double endValue, string color)
    {
        // Equal start and end widths give each band a uniform thickness. The six ranges added
        // above tile 0 to 100 without gaps, so any pointer value in that span lands in exactly one
        // colored band.
        return new LinearRange
        {
            EndValue = endValue,
            EndWidth = 10,
            Fill = new SolidColorBrush(Color.FromArgb(color)),
            Position = Syncfusion.Maui.Gauges.GaugeElementPosition.Cross,
            StartValue = startValue,
            StartWidth = 10
        };
    }
}
