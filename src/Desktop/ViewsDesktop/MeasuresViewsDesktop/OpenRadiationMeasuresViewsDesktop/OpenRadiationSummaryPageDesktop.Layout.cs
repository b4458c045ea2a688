/*
 * Builds the summary page's whole visual tree in code. A column FlexLayout holds a scroll view and
 * a bottom bar with the close and save buttons. The scroll view shows measure information, the
 * area gauge, the dose-rate chart, the dose-saving checkboxes, coordinates, environment buttons,
 * the comment and tags. Almost every shown or edited value is a binding by property-name string,
 * so the bindings only resolve once the constructor sets BindingContext after InitializeComponent.
 * Colours and the converter come from application resources, and the click and check handlers come
 * from the other part of the class.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.Inputs;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;

public partial class OpenRadiationSummaryPageDesktop : ContentView
{
    /// <summary>
    /// These fields are assigned only inside InitializeComponent, so they stay null until it has
    /// run.
    /// </summary>
    private ScrollView scrollView;
    private Label PageTitle;
    private Editor EditorEntry;

    /// <summary>
    /// Builds the layout of the summary page.
    /// </summary>
    private void InitializeComponent()
    {
        FlexLayout root = new FlexLayout { Direction = FlexDirection.Column };

        scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            VerticalScrollBarVisibility = ScrollBarVisibility.Default
        };
        FlexLayout.SetBasis(scrollView, new FlexBasis(0.98f, true));

        VerticalStackLayout pageLayout = new VerticalStackLayout
        {
            HeightRequest = 2100,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        // Header with the back button
        HorizontalStackLayout header = new HorizontalStackLayout
        {
            BackgroundColor = GetStaticResource<Color>("DarkGray500"),
            HeightRequest = 40
        };

        HorizontalStackLayout backButton = new HorizontalStackLayout
        {
            Margin = new Thickness(5, 0),
            WidthRequest = 120
        };
        TapGestureRecognizer backTap = new TapGestureRecognizer();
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
        header.Children.Add(backButton);
        pageLayout.Children.Add(header);

        PageTitle = new Label
        {
            FontFamily = "TitilliumWebBold",
            FontSize = 24,
            HeightRequest = 60,
            Margin = new Thickness(20, 0),
            Text = AppRes.MeasureSummaryPage_DesktopPageTitle_MeasureSummary,
            TextColor = GetStaticResource<Color>("VallatraBlue"),
            VerticalTextAlignment = TextAlignment.Center
        };
        pageLayout.Children.Add(PageTitle);

        VerticalStackLayout content = new VerticalStackLayout
        {
            HeightRequest = 2000,
            WidthRequest = 640
        };
        FlexLayout.SetAlignSelf(content, FlexAlignSelf.Center);

        // Measure title
        content.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_MeasureTitle });

        SimpleEntryDesktop titleEntry = new SimpleEntryDesktop
        {
            HeightRequest = 70,
            VerticalOptions = LayoutOptions.Center
        };
        titleEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 25);
        ((SfView)titleEntry).Padding = new Thickness(0);
        titleEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "MeasureTitle");
        content.Children.Add(titleEntry);

        // Measure information
        FlexLayout sensorRow = CreateRow(new Thickness(0, 0, 0, 30));
        sensorRow.Children.Add(CreateInformationBlock(200, AppRes.MeasureSummaryPage_InformationTitle_Sensor, "MeasureSensor"));
        sensorRow.Children.Add(new OpenRadiationMeasureBadgeDesktop());
        content.Children.Add(sensorRow);

        FlexLayout dateRow = CreateRow(new Thickness(0, 10, 0, 25));
        dateRow.Children.Add(CreateInformationBlock(180, AppRes.MeasureSummaryPage_InformationTitle_MeasureDate, "MeasureStartDate"));
        dateRow.Children.Add(CreateInformationBlock(150, AppRes.MeasureSummaryPage_InformationTitle_StartHour, "MeasureStartHour"));
        dateRow.Children.Add(CreateInformationBlock(110, AppRes.MeasureSummaryPage_InformationTitle_Duration, "MeasureDuration"));
        content.Children.Add(dateRow);

        FlexLayout numberRow = CreateRow(new Thickness(0, 5, 0, 15));
        numberRow.Children.Add(CreateInformationBlock(200, AppRes.MeasureSummaryPage_InformationTitle_NumberOfMeasures, "NumberOfOpenRadiationMeasures"));
        numberRow.Children.Add(CreateInformationBlock(180, AppRes.MeasureSummaryPage_InformationTitle_MinimalDuration, "MinimalMeasureDuration"));
        numberRow.Children.Add(CreateInformationBlock(110, AppRes.MeasureSummaryPage_InformationTitle_Environment, "MeasureEnvironment"));
        content.Children.Add(numberRow);

        content.Children.Add(CreateSeparator());

        // Rates
        FlexLayout ratesRow = CreateRow(new Thickness(0, 15, 0, 20));
        ratesRow.Children.Add(CreateDataBlock(150, AppRes.MeasureSummaryPage_DataTitle_CountRate, "MeasureCountRate", "UnityCountRate"));
        ratesRow.Children.Add(CreateDataBlock(200, AppRes.MeasureSummaryPage_DataTitle_DoseRate, "MeasureDoseRate", "UnityDoseRate"));
        content.Children.Add(ratesRow);

        content.Children.Add(CreateSeparator());

        // Doses
        FlexLayout dosesRow = CreateRow(new Thickness(0, 10, 0, 20));
        dosesRow.Children.Add(CreateDataBlock(110, AppRes.MeasureSummaryPage_Title_MeasuredDose, "MeasureCumulativeDose", "UnityCumulativeDose"));
        VerticalStackLayout monthlyDoseBlock = CreateDataBlock(200, AppRes.MeasureSummaryPage_Title_MonthlyDose, "MeasureCumulativeDoseInMonth", "UnityCumulativeDoseInMonth");
        monthlyDoseBlock.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleMeasureCumulativeDoseInMonth");
        dosesRow.Children.Add(monthlyDoseBlock);
        content.Children.Add(dosesRow);

        // Regulation areas gauge
        content.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 0, 0, 5),
            Text = AppRes.MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas
        });

        SfLinearGauge areasGauge = new SfLinearGauge
        {
            Margin = new Thickness(0, 0, 0, 5),
            ShowLabels = false,
            ShowTicks = false,
            LineStyle = new LinearLineStyle
            {
                Fill = GetBrushResource("DarkGray500"),
                Thickness = 12
            }
        };
        areasGauge.Ranges.Add(CreateGaugeRange(0, 16, "#FFFFFF"));
        areasGauge.Ranges.Add(CreateGaugeRange(16, 32, "#B7DFE1"));
        areasGauge.Ranges.Add(CreateGaugeRange(32, 48, "#109300"));
        areasGauge.Ranges.Add(CreateGaugeRange(48, 64, "#FEFD00"));
        areasGauge.Ranges.Add(CreateGaugeRange(64, 81, "#F79934"));
        areasGauge.Ranges.Add(CreateGaugeRange(81, 100, "#FD0000"));

        LinearShapePointer areaPointer = new LinearShapePointer
        {
            Alignment = GaugeAlignment.Center,
            Fill = GetBrushResource("DarkGray500"),
            Position = GaugeElementPosition.Cross,
            ShapeHeight = 35,
            ShapeType = Syncfusion.Maui.Gauges.ShapeType.Rectangle,
            ShapeWidth = 5
        };
        areaPointer.SetBinding(LinearPointer.ValueProperty, "ProgressBarValue");
        areasGauge.MarkerPointers.Add(areaPointer);
        content.Children.Add(areasGauge);

        Frame areaFrame = new Frame
        {
            BorderColor = Colors.LightGray,
            CornerRadius = 0,
            HasShadow = false,
            Padding = new Thickness(0, 10, 0, 20)
        };
        areaFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("MeasureColor", converter: GetStaticResource<IValueConverter>("StringToColor")));
        Label areaTitle = new Label
        {
            FontSize = 13,
            HorizontalTextAlignment = TextAlignment.Center,
            TextColor = Colors.Black,
            VerticalTextAlignment = TextAlignment.Center
        };
        areaTitle.SetBinding(Label.TextProperty, "MeasureAreaTitle");
        areaFrame.Content = areaTitle;
        content.Children.Add(areaFrame);

        content.Children.Add(CreateSeparator());

        // Dose rate chart
        content.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.OpenRadiationDetailPage_DataTitle_DoseRateEvolution
        });

        EndMeasureDoseRateChartDesktop doseRateChart = new EndMeasureDoseRateChartDesktop
        {
            Margin = new Thickness(0, 0, 0, 10)
        };
        doseRateChart.SetBinding(EndMeasureDoseRateChartDesktop.SourceProperty, "ListOfMeasures");
        content.Children.Add(doseRateChart);

        content.Children.Add(CreateSeparator());

        // Cumulative dose saving
        content.Children.Add(new LabelTitleDesktop
        {
            Text = AppRes.OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose,
            VerticalTextAlignment = TextAlignment.Center
        });

        HorizontalStackLayout groundLayout = new HorizontalStackLayout { Margin = new Thickness(0, 5, 0, 0) };
        CheckBox groundCheckBox = new CheckBox { Color = GetStaticResource<Color>("VallatraBlue") };
        groundCheckBox.CheckedChanged += GroundCheckBox_OnCheckedChanged;
        groundCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCheckedSaveGroundDoseCheckbox");
        groundLayout.Children.Add(groundCheckBox);
        groundLayout.Children.Add(new LabelSubtitleDesktop
        {
            Text = AppRes.OpenRadiationSummaryPage_CheckboxTitle_Ground,
            VerticalTextAlignment = TextAlignment.Center
        });
        content.Children.Add(groundLayout);

        HorizontalStackLayout notSaveLayout = new HorizontalStackLayout { Margin = new Thickness(0, 5, 0, 10) };
        CheckBox notSaveCheckBox = new CheckBox { Color = GetStaticResource<Color>("VallatraBlue") };
        notSaveCheckBox.CheckedChanged += NotSaveCheckBox_OnCheckedChanged;
        notSaveCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCheckedNotSaveDoseCheckbox");
        notSaveLayout.Children.Add(notSaveCheckBox);
        notSaveLayout.Children.Add(new LabelSubtitleDesktop
        {
            Text = AppRes.OpenRadiationSummaryPage_CheckboxTitle_NotSave,
            VerticalTextAlignment = TextAlignment.Center
        });
        content.Children.Add(notSaveLayout);

        content.Children.Add(CreateSeparator());

        // Localisation
        content.Children.Add(new LabelTitleDesktop
        {
            Margin = new Thickness(0, 10, 0, 5),
            Text = AppRes.CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation
        });

        FlexLayout localisationRow = new FlexLayout
        {
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.SpaceBetween
        };

        SfTextInputLayout latitudeLayout = CreateCoordinateLayout(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Latitude);
        SfNumericEntry latitudeEntry = new SfNumericEntry
        {
            CustomFormat = "000.00000",
            HeightRequest = 60,
            TextColor = GetStaticResource<Color>("DarkGray100")
        };
        latitudeEntry.SetBinding(SfNumericEntry.ValueProperty, "LatitudeEntry");
        latitudeLayout.Content = latitudeEntry;
        localisationRow.Children.Add(latitudeLayout);

        SfTextInputLayout longitudeLayout = CreateCoordinateLayout(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Longitude);
        SfNumericEntry longitudeEntry = new SfNumericEntry
        {
            CustomFormat = "000.00000",
            HeightRequest = 60,
            Placeholder = "longitude",
            TextColor = GetStaticResource<Color>("DarkGray100")
        };
        longitudeEntry.SetBinding(SfNumericEntry.ValueProperty, "LongitudeEntry");
        longitudeLayout.Content = longitudeEntry;
        localisationRow.Children.Add(longitudeLayout);

        content.Children.Add(localisationRow);

        content.Children.Add(CreateSeparator());

        // Measure environment
        HorizontalStackLayout environmentTitle = new HorizontalStackLayout { Margin = new Thickness(0, 8, 0, 8) };
        environmentTitle.Children.Add(new LabelTitleDesktop
        {
            HeightRequest = 25,
            Text = AppRes.OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment,
            VerticalTextAlignment = TextAlignment.Center
        });
        environmentTitle.Children.Add(new LabelOptionnalDesktop
        {
            HeightRequest = 18,
            Margin = new Thickness(4, 0, 0, 0),
            Text = AppRes.MeasureSummaryPage_Information_Optionnal,
            VerticalTextAlignment = TextAlignment.Center
        });
        content.Children.Add(environmentTitle);

        FlexLayout environmentButtons = new FlexLayout
        {
            Direction = FlexDirection.Row,
            Wrap = FlexWrap.Wrap
        };
        environmentButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_Country, "openradiation_country.png", "ButtonCountryBackground", CountryButton_OnClicked, new Thickness(0, 0, 0, 5)));
        environmentButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_City, "openradiation_city.png", "ButtonCityBackground", CityButton_OnClicked, new Thickness(20, 0, 0, 0)));
        environmentButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_Inside, "openradiation_inside.png", "ButtonInsideBackground", InsideButton_OnClicked, new Thickness(20, 0, 0, 0)));
        environmentButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_OnTheRoad, "openradiation_on_road.png", "ButtonOnRoadBackground", OnRoadButton_OnClicked, new Thickness(20, 0, 0, 0)));
        content.Children.Add(environmentButtons);

        // Sensor position and weather
        FlexLayout positionWeatherRow = CreateRow(new Thickness(0, 10, 0, 0));

        VerticalStackLayout positionBlock = new VerticalStackLayout();
        FlexLayout.SetBasis(positionBlock, new FlexBasis(0.48f, true));
        positionBlock.Children.Add(new LabelTitleDesktop
        {
            HeightRequest = 25,
            Margin = new Thickness(0, 0, 0, 5),
            Text = AppRes.OpenRadiationSummaryPage_InfoTitle_SensorPosition,
            VerticalTextAlignment = TextAlignment.Center
        });
        FlexLayout positionButtons = new FlexLayout { Direction = FlexDirection.Row };
        positionButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_OnGround, "openradiation_on_ground.png", "ButtonOnGroundBackground", ButtonOnGround_OnClicked));
        positionButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_AtOneMeter, "openradiation_at_one_meter.png", "ButtonAtOneMeterBackground", ButtonAtOneMeter_OnClicked, new Thickness(20, 0, 0, 0)));
        positionBlock.Children.Add(positionButtons);
        positionWeatherRow.Children.Add(positionBlock);

        VerticalStackLayout weatherBlock = new VerticalStackLayout();
        FlexLayout.SetBasis(weatherBlock, new FlexBasis(0.48f, true));
        weatherBlock.Children.Add(new LabelTitleDesktop
        {
            HeightRequest = 25,
            Margin = new Thickness(0, 0, 0, 5),
            Text = AppRes.OpenRadiationSummaryPage_InfoTitle_Weather,
            VerticalTextAlignment = TextAlignment.Center
        });
        FlexLayout weatherButtons = new FlexLayout { Direction = FlexDirection.Row };
        weatherButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_NoRain, "openradiation_no_rain.png", "ButtonNoRainBackground", ButtonNoRain_OnClicked));
        weatherButtons.Children.Add(CreateEnvironmentButton(AppRes.OpenRadiationSummaryPage_Button_Rain, "openradiation_rain.png", "ButtonRainBackground", ButtonRain_OnClicked, new Thickness(20, 0, 0, 0)));
        weatherBlock.Children.Add(weatherButtons);
        positionWeatherRow.Children.Add(weatherBlock);

        content.Children.Add(positionWeatherRow);

        content.Children.Add(CreateSeparator());

        // Comment
        HorizontalStackLayout commentTitle = new HorizontalStackLayout
        {
            HeightRequest = 20,
            Margin = new Thickness(0, 8, 0, 8)
        };
        commentTitle.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_Comment });
        commentTitle.Children.Add(new LabelOptionnalDesktop
        {
            Margin = new Thickness(4, 0, 0, 0),
            Text = AppRes.MeasureSummaryPage_Information_Optionnal,
            VerticalOptions = LayoutOptions.End
        });
        content.Children.Add(commentTitle);

        SfTextInputLayout commentLayout = new SfTextInputLayout
        {
            ContainerBackground = Brush.White,
            ContainerType = ContainerType.Filled,
            HeightRequest = 200,
            InputViewPadding = new Thickness(10, 0),
            Stroke = GetStaticResource<Color>("DarkGray500")
        };
        EditorEntry = new Editor
        {
            AutoSize = EditorAutoSizeOption.TextChanges,
            FontFamily = "LatoRegular",
            TextColor = GetStaticResource<Color>("DarkGray500")
        };
        EditorEntry.SetBinding(Editor.TextProperty, "MeasureComment");
        commentLayout.Content = EditorEntry;
        content.Children.Add(commentLayout);

        content.Children.Add(CreateSeparator());

        // Tags
        HorizontalStackLayout tagsTitle = new HorizontalStackLayout { Margin = new Thickness(0, 8, 0, 8) };
        tagsTitle.Children.Add(new LabelTitleDesktop
        {
            HeightRequest = 25,
            Text = "Tag(s)",
            VerticalTextAlignment = TextAlignment.Center
        });
        tagsTitle.Children.Add(new LabelOptionnalDesktop
        {
            HeightRequest = 20,
            Margin = new Thickness(4, 0, 0, 0),
            Text = AppRes.MeasureSummaryPage_Information_Optionnal,
            VerticalTextAlignment = TextAlignment.Center
        });
        content.Children.Add(tagsTitle);

        SfChipGroup tagsChipGroup = new SfChipGroup
        {
            ChipBackground = Brush.White,
            ChipCornerRadius = new CornerRadius(20),
            ChipPadding = new Thickness(8, 8, 0, 0),
            ChipStroke = GetBrushResource("Gray500"),
            ChipTextColor = GetStaticResource<Color>("VallatraBlue"),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            ChipLayout = new FlexLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Wrap = FlexWrap.Wrap
            }
        };
        tagsChipGroup.SetBinding(SfChipGroup.ItemsSourceProperty, "Taglist");
        content.Children.Add(tagsChipGroup);

        FlexLayout addTagRow = new FlexLayout { Direction = FlexDirection.Row };

        SimpleEntryDesktop tagsEntry = new SimpleEntryDesktop
        {
            HeightRequest = 65,
            Hint = "Tag",
            ShowHint = true
        };
        FlexLayout.SetBasis(tagsEntry, new FlexBasis(0.6f, true));
        tagsEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 500);
        tagsEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "TagsEntryValue");
        addTagRow.Children.Add(tagsEntry);

        Button addTagButton = new Button
        {
            BackgroundColor = Colors.Transparent,
            FontFamily = "TitilliumWebBold",
            FontSize = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 18 : 14,
            HeightRequest = 40,
            Margin = new Thickness(0, 5, 0, 0),
            Padding = new Thickness(10, 0, 0, 0),
            Text = AppRes.CosmicOnAirSummaryPage_Button_AddTag,
            TextColor = GetStaticResource<Color>("VallatraBlue"),
            VerticalOptions = LayoutOptions.Center
        };
        addTagButton.Clicked += AddTagButton_OnClicked;
        addTagRow.Children.Add(addTagButton);

        content.Children.Add(addTagRow);

        pageLayout.Children.Add(content);
        scrollView.Content = pageLayout;
        root.Children.Add(scrollView);

        // Bottom action bar
        FlexLayout actionButtons = new FlexLayout
        {
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.SpaceEvenly,
            Margin = new Thickness(0, 40, 0, 0)
        };

        WhiteActionButtonDesktop closeButton = new WhiteActionButtonDesktop { Text = AppRes.MeasureDetailPage_Button_Close };
        closeButton.Clicked += CloseButton_Clicked;
        actionButtons.Children.Add(closeButton);

        DarkActionButtonDesktop saveButton = new DarkActionButtonDesktop { Text = AppRes.MeasureSummaryPage_Button_Save };
        saveButton.Clicked += SaveMeasure_OnClicked;
        actionButtons.Children.Add(saveButton);

        ActionBottomBarDesktop bottomBar = new ActionBottomBarDesktop();
        bottomBar.Children.Add(actionButtons);
        root.Children.Add(bottomBar);

        Content = root;
    }

    private static T GetStaticResource<T>(string key)
    {
        // If there is no running Application or the key is missing, this falls through to default,
        // so a missing colour key yields null instead of throwing.
        if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out object value))
        {
            // A resource stored under the key with another type makes this cast throw
            // InvalidCastException.
            return (T)value;
        }

        return default!;
    }

    private static Brush? GetBrushResource(string key)
    {
        object? value = GetStaticResource<object>(key);

        // A Brush resource is returned as it is and a Color resource is wrapped in a
        // SolidColorBrush. Anything else, including a missing key, gives null.
        return value switch
        {
            Brush brush => brush,
            Color color => new SolidColorBrush(color),
            _ => null
        };
    }

    private static FlexLayout CreateRow(Thickness margin)
    {
        // SpaceBetween pushes the first and last blocks of a row to its edges, and any middle
        // block sits in between.
        return new FlexLayout
        {
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.SpaceBetween,
            Margin = margin
        };
    }

    private static Border CreateSeparator()
    {
        return new Border
        {
            BackgroundColor = GetStaticResource<Color>("Gray700"),
            HeightRequest = 2
        };
    }

    private static VerticalStackLayout CreateInformationBlock(double width, string title, string bindingPath)
    {
        VerticalStackLayout block = new VerticalStackLayout { WidthRequest = width };
        block.Children.Add(new LabelSubtitleDesktop { Text = title });

        LabelLittleDatasDesktop value = new LabelLittleDatasDesktop();
        value.SetBinding(Label.TextProperty, bindingPath);
        block.Children.Add(value);

        return block;
    }

    private static VerticalStackLayout CreateDataBlock(double width, string title, string valuePath, string unityPath)
    {
        VerticalStackLayout block = new VerticalStackLayout { WidthRequest = width };
        block.Children.Add(new LabelTitleDesktop { Text = title });

        FlexLayout valueLayout = new FlexLayout();
        // A relative basis of 1 asks for the full width of the parent, so the value and its unit
        // share one line.
        FlexLayout.SetBasis(valueLayout, new FlexBasis(1f, true));

        LabelBigDatasDesktop value = new LabelBigDatasDesktop();
        value.SetBinding(Label.TextProperty, valuePath);
        valueLayout.Children.Add(value);

        LabelUnityDesktop unity = new LabelUnityDesktop();
        unity.SetBinding(Label.TextProperty, unityPath);
        valueLayout.Children.Add(unity);

        block.Children.Add(valueLayout);

        return block;
    }

    private static LinearRange CreateGaugeRange(double startValue, double endValue, string color)
    {
        // Every range is drawn at the same width of 10 across the line. For example, the band from
        // 64 to 81 is filled with the colour parsed from its hex string.
        return new LinearRange
        {
            StartValue = startValue,
            EndValue = endValue,
            StartWidth = 10,
            EndWidth = 10,
            Fill = new SolidColorBrush(Color.FromArgb(color)),
            Position = GaugeElementPosition.Cross
        };
    }

    private static SfTextInputLayout CreateCoordinateLayout(string hint)
    {
        return new SfTextInputLayout
        {
            ContainerBackground = Brush.White,
            ContainerType = ContainerType.Filled,
            HeightRequest = 65,
            Hint = hint,
            Margin = new Thickness(0, 3, 0, 0),
            OutlineCornerRadius = 9,
            ShowHint = true,
            WidthRequest = 170
        };
    }

    private static OpenRadiationEnvironmentButtonDesktop CreateEnvironmentButton(string text, string image, string backgroundPath, EventHandler<EventArgs> clicked, Thickness? margin = null)
    {
        OpenRadiationEnvironmentButtonDesktop button = new OpenRadiationEnvironmentButtonDesktop
        {
            ImageSource = ImageSource.FromFile(image),
            Text = text
        };
        // The background follows a view-model property, so a button's selected look changes only
        // when the view model updates that property.
        button.SetBinding(SfButton.BackgroundProperty, backgroundPath);
        button.Clicked += clicked;

        // When no margin is passed, the button keeps its default margin. Callers do this for the
        // first button of a group and give the later ones a left gap of 20.
        if (margin.HasValue)
        {
            button.Margin = margin.Value;
        }

        return button;
    }
}
