/*
 * Builds the desktop measure summary view entirely in code. It stacks labels, entries, a linear
 * gauge, a dose-rate chart, checkboxes, weather buttons, a comment editor and a tag input in a
 * scrolling column, with a bottom bar holding close and save buttons. Displayed and edited values
 * are bound by property name to whatever BindingContext the view receives, while taps and clicks
 * go to handlers of this partial class. Small helpers build the repeated rows, columns, entries
 * and separators. Colors and brushes are looked up by key, first in the view's own resources and
 * then in the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;
using VeldeLia.Resources.Strings;
using Colors = Microsoft.Maui.Graphics.Colors;
using Core = Syncfusion.Maui.Core;
using Gauges = Syncfusion.Maui.Gauges;
using Inputs = Syncfusion.Maui.Inputs;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop
{
    public partial class CosmicOnAirSummaryPageDesktop : ContentView
    {
        /// <summary>
        /// Assigned only by InitializeComponent; in the root column it gets a 0.9 relative flex
        /// basis, leaving the rest for the bottom bar.
        /// </summary>
        private ScrollView scrollView;
        private Label PageTitle;
        private Editor EditorEntry;

        /// <summary>
        /// Children are added in reading order, so their position in this method sets their
        /// vertical order on the page.
        /// </summary>
        private void InitializeComponent()
        {
            var pageContainer = new VerticalStackLayout
            {
                HeightRequest = 2200,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Header with back button
            var header = new HorizontalStackLayout
            {
                BackgroundColor = ResourceColor("DarkGray500"),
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
            header.Children.Add(backButton);
            pageContainer.Children.Add(header);

            PageTitle = new Label
            {
                FontFamily = "TitilliumWebBold",
                FontSize = 24,
                HeightRequest = 60,
                Margin = new Thickness(20, 0),
                Text = AppRes.MeasureSummaryPage_DesktopPageTitle_MeasureSummary,
                TextColor = ResourceColor("VallatraBlue"),
                VerticalTextAlignment = TextAlignment.Center
            };
            pageContainer.Children.Add(PageTitle);

            var content = new VerticalStackLayout
            {
                HeightRequest = 2000,
                WidthRequest = 640
            };
            FlexLayout.SetAlignSelf(content, FlexAlignSelf.Center);

            // Measure title
            content.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_MeasureTitle });
            var titleEntry = new SimpleEntryDesktop
            {
                HeightRequest = 70,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Center
            };
            titleEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 25);
            titleEntry.SetBinding(Core.SfTextInputLayout.StrokeProperty, "MeasureTitleBorderColor");
            titleEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "MeasureTitle");
            content.Children.Add(titleEntry);

            // Sensor and badge
            var sensorRow = CreateRow(new Thickness(0, 0, 0, 30));
            sensorRow.Children.Add(CreateInfoColumn(200, AppRes.MeasureSummaryPage_InformationTitle_Sensor, "MeasureSensor"));
            sensorRow.Children.Add(new CosmicOnAirBadgeDesktop());
            content.Children.Add(sensorRow);

            // Date, start hour, duration
            var dateRow = CreateRow(new Thickness(0, 10, 0, 25));
            dateRow.Children.Add(CreateInfoColumn(180, AppRes.MeasureSummaryPage_InformationTitle_MeasureDate, "MeasureStartDate"));
            dateRow.Children.Add(CreateInfoColumn(150, AppRes.MeasureSummaryPage_InformationTitle_StartHour, "MeasureStartHour"));
            dateRow.Children.Add(CreateInfoColumn(110, AppRes.MeasureSummaryPage_InformationTitle_Duration, "MeasureDuration"));
            content.Children.Add(dateRow);

            // Number of measures, minimal duration, environment
            var countRow = CreateRow(new Thickness(0, 5, 0, 15));
            countRow.Children.Add(CreateInfoColumn(200, AppRes.MeasureSummaryPage_InformationTitle_NumberOfMeasures, "NumberOfOpenRadiationMeasures"));
            countRow.Children.Add(CreateInfoColumn(180, AppRes.MeasureSummaryPage_InformationTitle_MinimalDuration, "MinimalMeasureDuration"));
            countRow.Children.Add(CreateInfoColumn(110, AppRes.MeasureSummaryPage_InformationTitle_Environment, "MeasureEnvironment"));
            content.Children.Add(countRow);

            content.Children.Add(CreateSeparator());

            // Count rate and dose rate
            var rateRow = CreateRow(new Thickness(0, 15, 0, 20));
            rateRow.Children.Add(CreateDataColumn(150, AppRes.MeasureSummaryPage_DataTitle_CountRate, "MeasureCountRate", "UnityCountRate"));
            rateRow.Children.Add(CreateDataColumn(200, AppRes.MeasureSummaryPage_DataTitle_DoseRate, "MeasureDoseRate", "UnityDoseRate"));
            content.Children.Add(rateRow);

            content.Children.Add(CreateSeparator());

            // Measured dose and monthly dose
            var doseRow = CreateRow(new Thickness(0, 10, 0, 20));
            doseRow.Children.Add(CreateDataColumn(110, AppRes.MeasureSummaryPage_Title_MeasuredDose, "MeasureCumulativeDose", "UnityCumulativeDose"));
            var monthlyColumn = CreateDataColumn(200, AppRes.MeasureSummaryPage_Title_MonthlyDose, "MeasureCumulativeDoseInMonth", "UnityCumulativeDoseInMonth");
            monthlyColumn.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleMeasureCumulativeDoseInMonth");
            doseRow.Children.Add(monthlyColumn);
            content.Children.Add(doseRow);

            // Regulation areas gauge
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 0, 0, 5),
                Text = AppRes.MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas
            });
            var gauge = new Gauges.SfLinearGauge
            {
                Margin = new Thickness(0, 0, 0, 5),
                ShowLabels = false,
                ShowTicks = false,
                LineStyle = new Gauges.LinearLineStyle
                {
                    Fill = ResourceBrush("DarkGray500"),
                    Thickness = 12
                }
            };
            AddGaugeRange(gauge, 0, 16, "#FFFFFF");
            AddGaugeRange(gauge, 16, 32, "#B7DFE1");
            AddGaugeRange(gauge, 32, 48, "#109300");
            AddGaugeRange(gauge, 48, 64, "#FEFD00");
            AddGaugeRange(gauge, 64, 81, "#F79934");
            AddGaugeRange(gauge, 81, 100, "#FD0000");
            var pointer = new Gauges.LinearShapePointer
            {
                Alignment = Gauges.GaugeAlignment.Center,
                Fill = ResourceBrush("DarkGray500"),
                Position = Gauges.GaugeElementPosition.Cross,
                ShapeHeight = 35,
                ShapeType = Gauges.ShapeType.Rectangle,
                ShapeWidth = 5
            };
            pointer.SetBinding(Gauges.LinearPointer.ValueProperty, "ProgressBarValue");
            gauge.MarkerPointers.Add(pointer);
            content.Children.Add(gauge);

            var areaFrame = new Frame
            {
                BorderColor = Colors.LightGray,
                CornerRadius = 0,
                HasShadow = false,
                Padding = new Thickness(0, 10, 0, 10)
            };
            areaFrame.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding("MeasureColor", converter: FindStaticResource("StringToColor") as IValueConverter));
            var areaLabel = new Label
            {
                FontSize = 13,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Colors.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            areaLabel.SetBinding(Label.TextProperty, "MeasureAreaTitle");
            areaFrame.Content = areaLabel;
            content.Children.Add(areaFrame);

            content.Children.Add(CreateSeparator());

            // Dose rate chart
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 10, 0, 5),
                Text = AppRes.OpenRadiationDetailPage_DataTitle_DoseRateEvolution
            });
            var chart = new EndMeasureDoseRateChartDesktop { Margin = new Thickness(0, 0, 0, 10) };
            chart.SetBinding(EndMeasureDoseRateChartDesktop.SourceProperty, "ListOfMeasures");
            content.Children.Add(chart);

            content.Children.Add(CreateSeparator());

            // Cumulative dose saving
            content.Children.Add(new LabelTitleDesktop
            {
                Text = AppRes.OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose,
                VerticalTextAlignment = TextAlignment.Center
            });
            var flightRow = new HorizontalStackLayout { Margin = new Thickness(0, 5, 0, 0) };
            var flightCheckBox = new CheckBox { Color = ResourceColor("VallatraBlue") };
            flightCheckBox.CheckedChanged += FlightCheckBox_OnCheckedChanged;
            flightCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCheckedSaveFlyDoseCheckbox");
            flightRow.Children.Add(flightCheckBox);
            flightRow.Children.Add(new LabelSubtitleDesktop
            {
                Text = AppRes.OpenRadiationSummaryPage_CheckboxTitle_Flight,
                VerticalTextAlignment = TextAlignment.Center
            });
            content.Children.Add(flightRow);

            var notSaveRow = new HorizontalStackLayout { Margin = new Thickness(0, 5, 0, 10) };
            var notSaveCheckBox = new CheckBox { Color = ResourceColor("VallatraBlue") };
            notSaveCheckBox.CheckedChanged += NotSaveCheckBox_OnCheckedChanged;
            notSaveCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCheckedNotSaveDoseCheckbox");
            notSaveRow.Children.Add(notSaveCheckBox);
            notSaveRow.Children.Add(new LabelSubtitleDesktop
            {
                Text = AppRes.OpenRadiationSummaryPage_CheckboxTitle_NotSave,
                VerticalTextAlignment = TextAlignment.Center
            });
            content.Children.Add(notSaveRow);

            content.Children.Add(CreateSeparator());

            // Flight number
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 10, 0, 5),
                Text = AppRes.CosmicOnAirSummaryPage_TitleData_MeasureEnvironment
            });
            content.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_FlyNumber, 10, "FlyNumber"));

            content.Children.Add(CreateSeparator());

            // Airports
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 10, 0, 5),
                Text = AppRes.CosmicOnAirSummaryPage_TitleData_Airport
            });
            var airportRow = CreateRow(null);
            airportRow.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_DepartureAirport, 500, "DepartureAirport"));
            airportRow.Children.Add(CreateTextEntry(AppRes.CosmicOnAirSummaryPage_Hint_ArrivalAirport, 500, "ArrivalAirport"));
            content.Children.Add(airportRow);

            content.Children.Add(CreateSeparator());

            // Localisation
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 10, 0, 5),
                Text = AppRes.CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation
            });
            var coordinatesRow = CreateRow(null);
            coordinatesRow.Children.Add(CreateCoordinateEntry(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Latitude, null, "LatitudeEntry"));
            coordinatesRow.Children.Add(CreateCoordinateEntry(AppRes.CosmicOnAirSummaryPageDesktop_Hint_Longitude, "longitude", "LongitudeEntry"));
            content.Children.Add(coordinatesRow);

            content.Children.Add(CreateSeparator());

            // Weather
            content.Children.Add(new LabelTitleDesktop
            {
                Margin = new Thickness(0, 10, 0, 20),
                Text = AppRes.CosmicOnAirSummaryPage_InfoTitle_Weather
            });
            var weatherButtons = new HorizontalStackLayout();
            var noThunderstormButton = new OpenRadiationEnvironmentButtonDesktop
            {
                ImageSource = ImageSource.FromFile("no_thunderstorm.png"),
                Text = AppRes.CosmicOnAirSummaryPage_Button_NoThunderstorm
            };
            noThunderstormButton.SetBinding(Syncfusion.Maui.Buttons.SfButton.BackgroundProperty, "ButtonNoThunderstormColor");
            noThunderstormButton.Clicked += NoThunderstormButton_OnClicked;
            weatherButtons.Children.Add(noThunderstormButton);
            var thunderstormButton = new OpenRadiationEnvironmentButtonDesktop
            {
                ImageSource = ImageSource.FromFile("thunderstorm.png"),
                Margin = new Thickness(20, 0, 0, 0),
                Text = AppRes.CosmicOnAirSummaryPage_Button_ThunderstormCrossing
            };
            thunderstormButton.SetBinding(Syncfusion.Maui.Buttons.SfButton.BackgroundProperty, "ButtonThunderstormColor");
            thunderstormButton.Clicked += ThunderstormButton_OnClicked;
            weatherButtons.Children.Add(thunderstormButton);
            content.Children.Add(weatherButtons);

            content.Children.Add(CreateSeparator());

            // Comment
            var commentHeader = new HorizontalStackLayout
            {
                HeightRequest = 20,
                Margin = new Thickness(0, 8, 0, 8)
            };
            commentHeader.Children.Add(new LabelTitleDesktop { Text = AppRes.MeasureSummaryPage_Title_Comment });
            commentHeader.Children.Add(new LabelOptionnalDesktop
            {
                Margin = new Thickness(4, 0, 0, 0),
                Text = AppRes.MeasureSummaryPage_Information_Optionnal,
                VerticalOptions = LayoutOptions.End
            });
            content.Children.Add(commentHeader);

            var commentLayout = new Core.SfTextInputLayout
            {
                ContainerBackground = Brush.White,
                ContainerType = Core.ContainerType.Filled,
                HeightRequest = 200,
                InputViewPadding = new Thickness(10, 0),
                Stroke = ResourceColor("DarkGray500")
            };
            EditorEntry = new Editor
            {
                AutoSize = EditorAutoSizeOption.TextChanges,
                FontFamily = "LatoRegular",
                TextColor = ResourceColor("DarkGray500")
            };
            EditorEntry.SetBinding(Editor.TextProperty, "MeasureComment");
            commentLayout.Content = EditorEntry;
            content.Children.Add(commentLayout);

            content.Children.Add(CreateSeparator());

            // Tags
            var tagsHeader = new HorizontalStackLayout { Margin = new Thickness(0, 8, 0, 8) };
            tagsHeader.Children.Add(new LabelTitleDesktop
            {
                HeightRequest = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 25 : 20,
                Text = "Tag(s)",
                VerticalTextAlignment = TextAlignment.Center
            });
            tagsHeader.Children.Add(new LabelOptionnalDesktop
            {
                HeightRequest = 20,
                Margin = new Thickness(4, 0, 0, 0),
                Text = AppRes.MeasureSummaryPage_Information_Optionnal,
                VerticalTextAlignment = TextAlignment.Center
            });
            content.Children.Add(tagsHeader);

            var tagChips = new Core.SfChipGroup
            {
                ChipBackground = Brush.White,
                ChipCornerRadius = new CornerRadius(20),
                ChipPadding = new Thickness(8, 8, 0, 0),
                ChipStroke = ResourceBrush("Gray500"),
                ChipTextColor = ResourceColor("VallatraBlue"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                ChipLayout = new FlexLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Wrap = FlexWrap.Wrap
                }
            };
            tagChips.SetBinding(Core.SfChipGroup.ItemsSourceProperty, "Taglist");
            content.Children.Add(tagChips);

            var tagRow = new FlexLayout { Direction = FlexDirection.Row };
            var tagEntry = new SimpleEntryDesktop
            {
                HeightRequest = 65,
                Hint = "Tag",
                ShowHint = true
            };
            FlexLayout.SetBasis(tagEntry, new FlexBasis(0.6f, true));
            tagEntry.SetValue(SimpleEntryDesktop.MaxLenghtProperty, 500);
            tagEntry.SetBinding(SimpleEntryDesktop.TextValueProperty, "TagsEntryValue");
            tagRow.Children.Add(tagEntry);
            var addTagButton = new Button
            {
                BackgroundColor = Colors.Transparent,
                FontFamily = "TitilliumWebBold",
                FontSize = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 18 : 14,
                HeightRequest = 40,
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(10, 0, 0, 0),
                Text = AppRes.CosmicOnAirSummaryPage_Button_AddTag,
                TextColor = ResourceColor("VallatraBlue"),
                VerticalOptions = LayoutOptions.Center
            };
            addTagButton.Clicked += AddTagButton_OnClicked;
            tagRow.Children.Add(addTagButton);
            content.Children.Add(tagRow);

            pageContainer.Children.Add(content);

            scrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalScrollBarVisibility = ScrollBarVisibility.Default,
                Content = pageContainer
            };
            FlexLayout.SetBasis(scrollView, new FlexBasis(0.9f, true));

            // Bottom action bar
            var actionButtons = new FlexLayout
            {
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.SpaceEvenly,
                Margin = new Thickness(0, 40, 0, 0)
            };
            var closeButton = new WhiteActionButtonDesktop { Text = AppRes.MeasureDetailPage_Button_Close };
            closeButton.Clicked += CloseButton_Clicked;
            actionButtons.Children.Add(closeButton);
            var saveButton = new DarkActionButtonDesktop { Text = AppRes.MeasureSummaryPage_Button_Save };
            saveButton.Clicked += SaveMeasure_OnClicked;
            actionButtons.Children.Add(saveButton);
            var bottomBar = new ActionBottomBarDesktop();
            bottomBar.Children.Add(actionButtons);

            var root = new FlexLayout { Direction = FlexDirection.Column };
            root.Children.Add(scrollView);
            root.Children.Add(bottomBar);

            Content = root;
        }

        private static FlexLayout CreateRow(Thickness? margin)
        {
            var row = new FlexLayout
            {
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.SpaceBetween
            };
            // A null margin keeps the layout's default margin; the airport and coordinate rows
            // pass null.
            if (margin.HasValue)
            {
                row.Margin = margin.Value;
            }
            return row;
        }

        /// <summary>
        /// The fixed widths let a row's columns fit inside the 640-wide content column, and
        /// SpaceBetween spreads the remaining space. For example, the date row uses 180 + 150 + 110
        /// = 440.
        /// </summary>
        private static VerticalStackLayout CreateInfoColumn(double width, string title, string valuePath)
        {
            var column = new VerticalStackLayout { WidthRequest = width };
            column.Children.Add(new LabelSubtitleDesktop { Text = title });
            var value = new LabelLittleDatasDesktop();
            value.SetBinding(Label.TextProperty, valuePath);
            column.Children.Add(value);
            return column;
        }

        /// <summary>
        /// Value and unit are bound separately, so the unit text can change independently of the
        /// number.
        /// </summary>
        private static VerticalStackLayout CreateDataColumn(double width, string title, string valuePath, string unitPath)
        {
            var column = new VerticalStackLayout { WidthRequest = width };
            column.Children.Add(new LabelTitleDesktop { Text = title });
            var valueRow = new FlexLayout();
            FlexLayout.SetBasis(valueRow, new FlexBasis(1f, true));
            var value = new LabelBigDatasDesktop();
            value.SetBinding(Label.TextProperty, valuePath);
            valueRow.Children.Add(value);
            var unit = new LabelUnityDesktop();
            unit.SetBinding(Label.TextProperty, unitPath);
            valueRow.Children.Add(unit);
            column.Children.Add(valueRow);
            return column;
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

        private Core.SfTextInputLayout CreateCoordinateEntry(string hint, string placeholder, string valuePath)
        {
            var layout = new Core.SfTextInputLayout
            {
                ContainerBackground = Brush.White,
                ContainerType = Core.ContainerType.Filled,
                HeightRequest = 65,
                Hint = hint,
                Margin = new Thickness(0, 3, 0, 0),
                OutlineCornerRadius = 9,
                ShowHint = true,
                WidthRequest = 170
            };
            // The custom format pads to three integer digits and five decimals, so 2.5 displays as
            // 002.50000.
            var numericEntry = new Inputs.SfNumericEntry
            {
                CustomFormat = "000.00000",
                HeightRequest = 60,
                TextColor = ResourceColor("DarkGray100")
            };
            // Latitude passes null here and keeps the control's default placeholder.
            if (placeholder != null)
            {
                numericEntry.Placeholder = placeholder;
            }
            numericEntry.SetBinding(Inputs.SfNumericEntry.ValueProperty, valuePath);
            layout.Content = numericEntry;
            return layout;
        }

        /// <summary>
        /// Each call appends one band from start to end with a constant width of 10. The six calls
        /// in InitializeComponent tile the range 0 to 100 without gaps.
        /// </summary>
        private static void AddGaugeRange(Gauges.SfLinearGauge gauge, double start, double end, string color)
        {
            gauge.Ranges.Add(new Gauges.LinearRange
            {
                EndValue = end,
                EndWidth = 10,
                Fill = new SolidColorBrush(Color.FromArgb(color)),
                Position = Gauges.GaugeElementPosition.Cross,
                StartValue = start,
                StartWidth = 10
            });
        }

        private Border CreateSeparator()
        {
            return new Border
            {
                BackgroundColor = ResourceColor("Gray700"),
                HeightRequest = 2
            };
        }

        /// <summary>
        /// The view's own resources take precedence over application resources. A key found in
        /// neither yields null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        private Color ResourceColor(string key)
        {
            // Returns null when the key is missing or the resource is not a Color.
            return FindStaticResource(key) as Color;
        }

        private Brush ResourceBrush(string key)
        {
            var value = FindStaticResource(key);
            if (value is Brush brush)
            {
                return brush;
            }
            // A Color resource is wrapped in a solid brush; any other type gives null.
            return value is Color color ? new SolidColorBrush(color) : null;
        }
    }
}
