/*
 * Renders a cumulative open-radiation dose chart with two series, one for ground ("professional")
 * data and one for flight ("other") data. Each series draws its items from a bindable collection
 * property through bindings set in the constructor. The chart colours come from the application's
 * first merged resource dictionary. The export button sends month-sorted copies of the view model
 * singleton's lists to the export service.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Graphs;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using Syncfusion.Maui.Charts;

namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
    public partial class GraphOpenRadiationCumulativeDose : Border
    {
        /// <summary>
        /// Defaults to two-way binding. The ChartProfessional series reads this collection through
        /// the binding created in the constructor.
        /// </summary>
        public static readonly BindableProperty ProfessionalSourceProperty =
            BindableProperty.Create(nameof(ProfessionalSource), typeof(ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>), typeof(GraphOpenRadiationCumulativeDose),
                defaultBindingMode: BindingMode.TwoWay);

        public ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas> ProfessionalSource
        {
            get => (ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>)GetValue(ProfessionalSourceProperty);
            set
            {
                SetValue(ProfessionalSourceProperty, value);
            }
        }

        /// <summary>
        /// Backs the ChartOther series in the same way that ProfessionalSource backs
        /// ChartProfessional.
        /// </summary>
        public static readonly BindableProperty OtherSourceProperty =
            BindableProperty.Create(nameof(OtherSource), typeof(ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>), typeof(GraphOpenRadiationCumulativeDose),
                defaultBindingMode: BindingMode.TwoWay);

        public ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas> OtherSource
        {
            get => (ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>)GetValue(OtherSourceProperty);
            set
            {
                SetValue(OtherSourceProperty, value);
            }
        }

        public GraphOpenRadiationCumulativeDose()
        {
            InitializeComponent();
            // Because the binding source is this control, the series follows the property rather
            // than the control's BindingContext.
            ChartProfessional.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ProfessionalSource", source: this));
            ChartOther.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("OtherSource", source: this));

            // Both colours are looked up in the first merged dictionary. A missing key or a
            // non-Color value throws here, during construction.
            var _redColor = new SolidColorBrush((Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"]);
            var _redLightColor = new SolidColorBrush((Color)Application.Current.Resources.MergedDictionaries.First()["DarkVallatraBlue"]);
            // The palette gives its brushes to the series in order, so the first series gets
            // VallatraBlue and the second gets DarkVallatraBlue.
            CartesianChart.PaletteBrushes = new List<Brush> { _redColor, _redLightColor };
        }

        private async void ExportButton_OnClicked(object sender, EventArgs e)
        {
            var export = new ExportGraphsService();
            // The export reads the view model singleton's lists, not the bound properties. Sorting
            // by Month into new collections leaves the originals' order untouched.
            await export.ExportIntegratedDoseRateGraphs(new ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModel.Instance.ProfessionalOpenRadiationMonthDoseListe.OrderBy(data => data.Month).ToList()), new ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModel.Instance.OtherOpenRadiationMonthDoseListe.OrderBy(data => data.Month).ToList()));
        }
    }
