/*
 * Builds the measure summary page in code, with no XAML: InitializeComponent shows the nav bar,
 * hides the tab bar, and hides the shell back button on Android in favour of an arrow that runs
 * CancelMeasure. Every value shown comes from bindings on the BindingContext, such as
 * MeasureTitle, MeasureDoseRate and ProgressBarValue, which places a pointer on a 0–100 gauge of
 * six coloured ranges. Clicks go to handlers in the class's other part. The page is a column whose
 * scroll view takes 95% of the height, above a cancel and save bar.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.GlobalComponents.Buttons;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Gauges;

namespace VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews
{
    public partial class VeldeLiaMeasureSummaryPage : GradientContentPage
    {
        private LogoImage Logo;
        private ScrollView scrollView;
        private Editor EditorEntry;
        private Image image;

        //------------------------------------------------------------------------
        // Methods

        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, true);
            Shell.SetTabBarIsVisible(this, false);

            BackButtonBehavior backButtonBehavior = new BackButtonBehavior
            {
                IsVisible = DeviceInfo.Platform != DevicePlatform.Android
            };
            Shell.SetBackButtonBehavior(this, backButtonBehavior);

            FlexLayout titleLayout = new()
            {
                VerticalOptions = LayoutOptions.Center
            };
            ImageButton backImageButton = new ImageButton
            {
                Source = "arrow_back_android.png",
                HeightRequest = 30,
                WidthRequest = 30
            };
            FlexLayout.SetAlignSelf(backImageButton, FlexAlignSelf.Start);
            backImageButton.Clicked += CancelMeasure;
            titleLayout.Children.Add(backImageButton);

            Shell.SetTitleView(this, titleLayout);

            Logo = new LogoImage();

            SimpleEntry measureTitleEntry = new SimpleEntry
            {
                MaxLenght = 25
            };
            measureTitleEntry.SetBinding(SfTextInputLayout.StrokeProperty, new Binding("MeasureTitleBorderColor"));
            measureTitleEntry.SetBinding(SimpleEntry.TextValueProperty, new Binding("MeasureTitle"));

            //TakeQrCodePictureButton
            ScannerButtons takeQrCodePictureButton = new ScannerButtons
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 40, 0),
                Text = AppRes.MeasureSummaryPage_Button_QrCode,
                WidthRequest = new OnIdiom<double> { Tablet = 150, Default = 100 }
            };
            takeQrCodePictureButton.Clicked += ScanQrCodeButton_Clicked;

            //TakeBarCodePictureButton
            ScannerButtons takeBarCodePictureButton = new ScannerButtons
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(40, 0, 0, 0),
                Text = AppRes.MeasureSummaryPage_Button_BarCode,
                WidthRequest = new OnIdiom<double> { Tablet = 150, Default = 100 }
            };
            takeBarCodePictureButton.Clicked += ScanBarCodeButton_Clicked;

            //CommentaryEditor
            EditorEntry = new Editor
            {
                AutoSize = EditorAutoSizeOption.TextChanges,
                FontFamily = "LatoRegular",
                TextColor = GetStaticResource<Color>("DarkGray500")
            };
            EditorEntry.SetBinding(Editor.TextProperty, new Binding("MeasureComment"));
            EditorEntry.Focused += EditorEntry_Focused;

            //takePictureButton
            ImageButton takePictureButton = new ImageButton
            {
                HeightRequest = 90,
                Margin = new Thickness(0, 0, 20, 0),
                Source = "picture_button.png",
                WidthRequest = 90,
            };
            takePictureButton.Clicked += TakePictureButton_Clicked;

            //selectPictureButton
            ImageButton selectPictureButton = new ImageButton
            {
                HeightRequest = 90,
                Margin = new Thickness(20, 0, 0, 0),
                Source = "galerie_button.png",
                WidthRequest = 90,
            };
            selectPictureButton.Clicked += SelectPictureButton_Clicked;

            image = new Image
            {
                HeightRequest = 350,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 0)
            };
            image.SetBinding(VisualElement.IsVisibleProperty, new Binding("PictureIsVisible"));
            image.SetBinding(Image.SourceProperty, new Binding("PicturePath"));

            //CancelActionButton
            WhiteDarkGray100BorderButton cancelActionButton = new WhiteDarkGray100BorderButton
            {
                Text = AppRes.MeasureSummaryPage_Button_Cancel,
            };
            cancelActionButton.Clicked += CancelMeasure;

            //SaveActionButton
            DarkActionButton saveActionButton = new DarkActionButton
            {
                Text = AppRes.MeasureSummaryPage_Button_Save,
            };
            saveActionButton.Clicked += SaveMeasureButton_Clicked;

            StackLayout basicStackLayout = new StackLayout
            {
                HeightRequest = new OnIdiom<double> { Tablet = 1650, Default = 1350 },
                Margin = new Thickness(20, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    Logo,

                    //MeasurementTitle
                    new LabelTitle
                    {
                        Text = AppRes.MeasureSummaryPage_Title_MeasureTitle
                    },

                    measureTitleEntry,

                    //MeasurementInformationFlexLayout
                    new FlexLayout
                    {
                        AlignItems = FlexAlignItems.Center,
                        Direction = FlexDirection.Row,
                        JustifyContent = FlexJustify.SpaceBetween,
                        Margin = new OnIdiom<Thickness> { Tablet = new Thickness(0, 0, 0, 20), Default = new Thickness(0, 0, 0, 20) },
                        Children =
                        {
                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 200, Default = 100 },
                                Children =
                                {
                                    //SensorTitle
                                    new LabelSubtitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_InformationTitle_Sensor
                                    },

                                    //SensorData
                                    WithBinding(new LabelLittleDatas(), Label.TextProperty, new Binding("SensorName"))
                                }
                            },

                            new DirectMeasureBadge()
                        }
                    },

                    //TopDataInformationFlexLayout
                    new FlexLayout
                    {
                        Direction = FlexDirection.Row,
                        JustifyContent = FlexJustify.SpaceBetween,
                        Margin = new Thickness(0, 5, 0, 15),
                        Children =
                        {
                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 200, Default = 100 },
                                Children =
                                {
                                    //MeasureDateTitle
                                    new LabelSubtitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_InformationTitle_MeasureDate
                                    },

                                    //MeasureDateData
                                    WithBinding(new LabelLittleDatas(), Label.TextProperty, new Binding("MeasureDate"))
                                }
                            },

                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 180, Default = 90 },
                                Children =
                                {
                                    //MeasureStartHourTitle
                                    new LabelSubtitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_InformationTitle_StartHour
                                    },

                                    //MeasureStartHourData
                                    WithBinding(new LabelLittleDatas(), Label.TextProperty, new Binding("MeasureStartHour"))
                                }
                            },

                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 160, Default = 80 },
                                Children =
                                {
                                    //MeasureDurationTitle
                                    new LabelSubtitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_InformationTitle_Duration
                                    },

                                    //MeasureDurationData
                                    WithBinding(new LabelLittleDatas(), Label.TextProperty, new Binding("MeasureDuration"))
                                }
                            }
                        }
                    },

                    new Line
                    {
                        BackgroundColor = GetStaticResource<Color>("Gray500"),
                        HeightRequest = 1
                    },

                    //BottomDataInformationFlexLayout
                    new FlexLayout
                    {
                        Direction = FlexDirection.Row,
                        JustifyContent = FlexJustify.SpaceBetween,
                        Margin = new Thickness(0, 10),
                        Children =
                        {
                            //PrimaryDataStackLayout
                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 180, Default = 150 },
                                Children =
                                {
                                    //PrimaryDataTitle
                                    new LabelTitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_DataTitle_CountRate
                                    },

                                    //PrimaryData
                                    WithValue(new FlexLayout
                                    {
                                        Children =
                                        {
                                            WithBinding(new LabelBigDatas(), Label.TextProperty, new Binding("MeasureCountRate")),
                                            WithBinding(new LabelUnity(), Label.TextProperty, new Binding("UnityCountRate"))
                                        }
                                    }, FlexLayout.BasisProperty, new FlexBasis(1, true))
                                }
                            },

                            //SecondaryDataStackLayout
                            new VerticalStackLayout
                            {
                                WidthRequest = new OnIdiom<double> { Tablet = 180, Default = 130 },
                                Children =
                                {
                                    //SecondaryDataTitle
                                    new LabelTitle
                                    {
                                        Text = AppRes.MeasureSummaryPage_DataTitle_DoseRate
                                    },

                                    //SecondaryData
                                    WithValue(new FlexLayout
                                    {
                                        Children =
                                        {
                                            WithBinding(new LabelBigDatas(), Label.TextProperty, new Binding("MeasureDoseRate")),
                                            WithBinding(new LabelUnity(), Label.TextProperty, new Binding("UnityDoseRate"))
                                        }
                                    }, FlexLayout.BasisProperty, new FlexBasis(1, true))
                                }
                            }
                        }
                    },

                    new Line
                    {
                        BackgroundColor = GetStaticResource<Color>("Gray500"),
                        HeightRequest = 1
                    },

                    new StackLayout
                    {
                        Margin = new Thickness(0, 10),
                        Children =
                        {
                            //TertiaryDataFlexLayout
                            new FlexLayout
                            {
                                Direction = FlexDirection.Row,
                                JustifyContent = FlexJustify.SpaceBetween,
                                Margin = new Thickness(0, 10),
                                Children =
                                {
                                    //TertiaryDataStackLayout
                                    new VerticalStackLayout
                                    {
                                        WidthRequest = new OnIdiom<double> { Tablet = 180, Default = 110 },
                                        Children =
                                        {
                                            //TertiaryDataTitle
                                            new LabelTitle
                                            {
                                                Text = AppRes.MeasureSummaryPage_Title_MeasuredDose,
                                            },

                                            //TertiaryData
                                            WithValue(new FlexLayout
                                            {
                                                Children =
                                                {
                                                    WithBinding(new LabelBigDatas(), Label.TextProperty, new Binding("MeasureCumulativeDose")),
                                                    WithBinding(new LabelUnity(), Label.TextProperty, new Binding("UnityCumulativeDose"))
                                                }
                                            }, FlexLayout.BasisProperty, new FlexBasis(1, true))
                                        }
                                    },

                                    //QuaternaryDataStackLayout
                                    WithBinding(new VerticalStackLayout
                                    {
                                        WidthRequest = new OnIdiom<double> { Tablet = 180, Default = 130 },
                                        Children =
                                        {
                                            //QuaternaryDataTitle
                                            new LabelTitle
                                            {
                                                Text = AppRes.MeasureSummaryPage_Title_MonthlyDose,
                                            },

                                            //QuaternaryData
                                            WithValue(new FlexLayout
                                            {
                                                Children =
                                                {
                                                    WithBinding(new LabelBigDatas(), Label.TextProperty, new Binding("MeasureCumulativeDoseInMonth")),
                                                    WithBinding(new LabelUnity(), Label.TextProperty, new Binding("UnityCumulativeDoseInMonth"))
                                                }
                                            }, FlexLayout.BasisProperty, new FlexBasis(1, true))
                                        }
                                    }, VisualElement.IsVisibleProperty, new Binding("IsVisibleMeasureCumulativeDoseInMonth"))
                                }
                            },

                            //RegulationRadioactiveAreasTitle
                            new LabelTitle
                            {
                                Margin = new OnIdiom<Thickness> { Tablet = new Thickness(0, 5, 0, 5), Default = new Thickness(0, 0, 0, 5) },
                                Text = AppRes.MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas,
                            },

                            //SfLinearGauge
                            new SfLinearGauge
                            {
                                Margin = new Thickness(0, 0, 0, 5),
                                ShowLabels = false,
                                ShowTicks = false,
                                LineStyle = new LinearLineStyle
                                {
                                    Fill = GetBrushResource("DarkGray500"),
                                    Thickness = new OnIdiom<double> { Tablet = 16, Default = 11 }
                                },
                                Ranges =
                                {
                                    new LinearRange
                                    {
                                        EndValue = 16,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#FFFFFF")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 0,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    },

                                    new LinearRange
                                    {
                                        EndValue = 32,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#B7DFE1")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 16,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    },

                                    new LinearRange
                                    {
                                        EndValue = 48,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#109300")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 32,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    },

                                    new LinearRange
                                    {
                                        EndValue = 64,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#FEFD00")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 48,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    },

                                    new LinearRange
                                    {
                                        EndValue = 81,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#F79934")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 64,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    },

                                    new LinearRange
                                    {
                                        EndValue = 100,
                                        EndWidth = new OnIdiom<double> { Tablet = 15, Default = 10 },
                                        Fill = new SolidColorBrush(Color.FromArgb("#FD0000")),
                                        Position = GaugeElementPosition.Cross,
                                        StartValue = 81,
                                        StartWidth = new OnIdiom<double> { Tablet = 15, Default = 10 }
                                    }
                                },
                                MarkerPointers =
                                {
                                    WithBinding(new LinearShapePointer
                                    {
                                        Alignment = GaugeAlignment.Center,
                                        Fill = GetBrushResource("DarkGray500"),
                                        Position = GaugeElementPosition.Cross,
                                        ShapeHeight = new OnIdiom<double> { Tablet = 45, Default = 35 },
                                        ShapeType = ShapeType.Rectangle,
                                        ShapeWidth = new OnIdiom<double> { Tablet = 7, Default = 5 }
                                    }, LinearPointer.ValueProperty, new Binding("ProgressBarValue"))
                                }
                            }
                        }
                    },

                    //MeasureAreaFrame
                    WithBinding(new Frame
                    {
                        BorderColor = Colors.LightGray,
                        CornerRadius = 0,
                        HasShadow = false,
                        Padding = new OnIdiom<Thickness> { Tablet = new Thickness(0, 6, 0, 6), Default = new Thickness(0, 3, 0, 3) },
                        Content = WithBinding(new Label
                        {
                            FontSize = new OnIdiom<double> { Tablet = 15, Default = 12 },
                            HorizontalTextAlignment = TextAlignment.Center,
                            TextColor = Colors.Black,
                            VerticalTextAlignment = TextAlignment.Center,
                        }, Label.TextProperty, new Binding("MeasureAreaTitle"))
                    }, VisualElement.BackgroundColorProperty, new Binding("MeasureColor", converter: GetStaticResource<IValueConverter>("StringToColor"))),

                    new Line
                    {
                        BackgroundColor = GetStaticResource<Color>("Gray500"),
                        HeightRequest = 1,
                        Margin = new Thickness(0, 10, 0, 0)
                    },

                    //DeviceScanResultFlexLayout
                    new FlexLayout
                    {
                        Direction = FlexDirection.Column,
                        Margin = new Thickness(0, 0, 0, 5),
                        Children =
                        {
                            //ScanTitleStackLayout
                            new HorizontalStackLayout
                            {
                                Margin = new Thickness(0, 5),
                                Children =
                                {
                                    new LabelTitle
                                    {
                                        HeightRequest = new OnIdiom<double> { Tablet = 25, Default = 18 },
                                        Text = AppRes.MeasureSummaryPage_Title_Scan,
                                        VerticalTextAlignment = TextAlignment.Center,
                                    },

                                    new LabelOptional
                                    {
                                        HeightRequest = 18,
                                        Margin = OnPlatformThickness(new Thickness(2, 4, 0, 0), new Thickness(2, 2, 0, 0)),
                                        Text = AppRes.MeasureSummaryPage_Information_Optionnal,
                                        VerticalTextAlignment = TextAlignment.Center,
                                    }
                                }
                            },

                            //ScannerButtonsStackLayout
                            new HorizontalStackLayout
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Margin = new Thickness(0, 0, 0, 10),
                                Children =
                                {
                                    takeQrCodePictureButton,
                                    takeBarCodePictureButton
                                }
                            },

                            //ScanResultStackLayout
                            WithBinding(new VerticalStackLayout
                            {
                                HeightRequest = 60,
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                Children =
                                {
                                    new LabelTitle
                                    {
                                        Margin = new Thickness(0, 0, 0, 2),
                                        Text = AppRes.MeasureSummaryPage_Result
                                    },

                                    WithBinding(new LabelLittleDatas
                                    {
                                        LineBreakMode = LineBreakMode.CharacterWrap,
                                        MaxLines = 3
                                    }, Label.TextProperty, new Binding("ScanResult"))
                                }
                            }, VisualElement.IsVisibleProperty, new Binding("IsVisibleResult"))
                        }
                    },

                    new Line
                    {
                        BackgroundColor = GetStaticResource<Color>("Gray500"),
                        HeightRequest = 1
                    },

                    //CommentaryStackLayout
                    new HorizontalStackLayout
                    {
                        Margin = new Thickness(0, 8),
                        Children =
                        {
                            //Commentary
                            new LabelTitle
                            {
                                HeightRequest = new OnIdiom<double> { Tablet = 25, Default = 18 },
                                Text = AppRes.MeasureSummaryPage_Title_Comment,
                                VerticalTextAlignment = TextAlignment.Center,
                            },

                            new LabelOptional
                            {
                                HeightRequest = 18,
                                Margin = OnPlatformThickness(new Thickness(4, 4, 0, 0), new Thickness(4, 2, 0, 0)),
                                Text = AppRes.MeasureSummaryPage_Information_Optionnal,
                                VerticalTextAlignment = TextAlignment.Center,
                            }
                        }
                    },

                    //CommentaryInputLayout
                    new SfTextInputLayout
                    {
                        ContainerBackground = Brush.White,
                        ContainerType = ContainerType.Filled,
                        HeightRequest = new OnIdiom<double> { Tablet = 180, Default = 150 },
                        InputViewPadding = new Thickness(10, 0),
                        Stroke = GetStaticResource<Color>("DarkGray500"),
                        Content = EditorEntry
                    },

                    new Line
                    {
                        BackgroundColor = GetStaticResource<Color>("Gray500"),
                        HeightRequest = 1
                    },

                    //OldMeasurePictureFlexLayout
                    WithValue(new FlexLayout
                    {
                        Direction = FlexDirection.Column,
                        Margin = new Thickness(0, 0, 0, 25),
                        Children =
                        {
                            new HorizontalStackLayout
                            {
                                Margin = new Thickness(0, 5),
                                Children =
                                {
                                    //oldMeasurePictureTextLabel
                                    new LabelTitle
                                    {
                                        HeightRequest = new OnIdiom<double> { Tablet = 25, Default = 19 },
                                        Text = AppRes.MeasureSummaryPage_Title_Picture,
                                        VerticalTextAlignment = TextAlignment.Center,
                                    },

                                    //oldMeasurePictureOptionLabel
                                    new LabelOptional
                                    {
                                        HeightRequest = 19,
                                        Margin = OnPlatformThickness(new Thickness(2, 4, 0, 0), new Thickness(2, 2, 0, 0)),
                                        Text = AppRes.MeasureSummaryPage_Information_Optionnal,
                                        VerticalTextAlignment = TextAlignment.Center,
                                    }
                                }
                            },

                            //HorizontalStackLayout
                            new HorizontalStackLayout
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Children =
                                {
                                    takePictureButton,
                                    selectPictureButton
                                }
                            },

                            image
                        }
                    }, FlexLayout.BasisProperty, new FlexBasis(500, false))
                }
            };

            scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Default,
                Content = basicStackLayout
            };
            FlexLayout.SetBasis(scrollView, new FlexBasis(0.95f, true));

            FlexLayout pageFlexLayout = new()
            {
                Direction = FlexDirection.Column,
                Children =
                {
                    scrollView,

                    //MyVeldeLiaMainActionBottomBar
                    new ActionBottomBar
                    {
                        Children =
                        {
                            //VeldeLiaActionBottomBar
                            new FlexLayout
                            {
                                Direction = FlexDirection.Row,
                                JustifyContent = FlexJustify.SpaceEvenly,
                                Margin = new Thickness(0, 20, 0, 0),
                                Children =
                                {
                                    cancelActionButton,
                                    saveActionButton
                                }
                            }
                        }
                    }
                }
            };

            Content = pageFlexLayout;
        }

        /// <summary>
        /// Returns the same object after binding it, so a binding can be set inside a nested
        /// collection initializer.
        /// </summary>
        private static T WithBinding<T>(T bindable, BindableProperty property, BindingBase binding) where T : BindableObject
        {
            bindable.SetBinding(property, binding);
            return bindable;
        }

        /// <summary>
        /// Same as WithBinding but sets a fixed value, used here for FlexLayout basis.
        /// </summary>
        private static T WithValue<T>(T bindable, BindableProperty property, object value) where T : BindableObject
        {
            bindable.SetValue(property, value);
            return bindable;
        }

        private static T GetStaticResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// A Color resource is wrapped in a new SolidColorBrush; any other value is cast to Brush.
        /// </summary>
        private static Brush GetBrushResource(string key)
        {
            object resource = Application.Current.Resources[key];
            return resource is Color color ? new SolidColorBrush(color) : (Brush)resource;
        }

        /// <summary>
        /// Only Android and iOS get their own margin; any other platform gets a zero Thickness.
        /// </summary>
        private static Thickness OnPlatformThickness(Thickness android, Thickness iOS)
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
                return android;
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                return iOS;
            return new Thickness();
        }
    }
}
