/*
 * Shows a dose-rate chart whose series draws from the bindable Source collection, and exports
 * dose-rate graphs through a shared export service when the button is clicked.
 */
using VeldeLia.Datas.Graphs;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using System.Collections.ObjectModel;

namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents
{
    public partial class RealTimeDoseRateDataGraph
    {
        #region Constructors, Destructors

        public RealTimeDoseRateDataGraph()
        {
            InitializeComponent();

            // Binds the series items to this control's Source, so assigning a new collection
            // redraws the chart; this must follow InitializeComponent, which creates Chart.
            Chart.SetBinding(Syncfusion.Maui.Charts.ChartSeries.ItemsSourceProperty, new Microsoft.Maui.Controls.Binding("Source", source: this));
        }

        private async void ExportButton_OnClicked(object sender, EventArgs e)
        {
            // Exports the DoseRateList read from the view model singleton at click time, not the
            // Source collection.
            await ExportGraphsService.Instance.ExportDoseRateGraphs(GraphsPageViewModel.Instance.DoseRateList);
        }

        #endregion

        #region Properites

        public ObservableCollection<DoseRateChartDatas> Source
        {
            get { return (ObservableCollection<DoseRateChartDatas>)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        #endregion

        #region Variables

        public static readonly Microsoft.Maui.Controls.BindableProperty SourceProperty =
            Microsoft.Maui.Controls.BindableProperty.Create("Source", typeof(ObservableCollection<DoseRateChartDatas>),
                typeof(GraphsPageViewModel),
                defaultValue: null,
                propertyChanged: null);

        #endregion
    }
}
