/*
 * Shows two chart series (ground and flight integrated doses) whose data comes from two bindable
 * collection properties, and lets the user export those doses. The constructor ties each series to
 * its property and sets the colours from the app resources. The export handler does not read the
 * bound properties: it takes the month-dose lists from the shared graphs view model, sorts them by
 * month, and passes copies to the export service.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Graphs;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using Syncfusion.Maui.Charts;

namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;

public partial class GraphOpenRadiationCumulativeDoseDesktop
{
    /// <summary>
    /// Source pour le graphique des professionnels.
    /// </summary>
    public static readonly BindableProperty ProfessionalSourceProperty =
        BindableProperty.Create(
            "ProfessionalSource",
            typeof(ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>),
            typeof(GraphOpenRadiationCumulativeDoseDesktop),
            null,
            BindingMode.TwoWay);

    /// <summary>
    /// Source pour le graphique des autres.
    /// </summary>
    public static readonly BindableProperty OtherSourceProperty =
        BindableProperty.Create(
            "OtherSource",
            typeof(ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>),
            typeof(GraphOpenRadiationCumulativeDoseDesktop),
            null,
            BindingMode.TwoWay);
    public GraphOpenRadiationCumulativeDoseDesktop()
    {
        InitializeComponent();

        // Binding with this control as the source means that assigning a new collection to
        // ProfessionalSource or OtherSource replaces the series data; changes inside the same
        // collection reach the chart through ObservableCollection notifications.
        ChartProfessional.SetBinding(ChartSeries.ItemsSourceProperty,
            new Binding("ProfessionalSource", source: this));
        ChartOther.SetBinding(ChartSeries.ItemsSourceProperty,
            new Binding("OtherSource", source: this));

        // The chart hands out palette brushes to series by index, so the lighter blue goes to the
        // first series. The first merged dictionary must hold both keys as Color values, or
        // construction throws.
        CartesianChart.PaletteBrushes = new List<Brush>
        {
            new SolidColorBrush((Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"]),
            new SolidColorBrush((Color)Application.Current.Resources.MergedDictionaries.First()["DarkVallatraBlue"])
        };

    }

    private async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        var exportService = new ExportGraphsService();

       // OrderBy copies the lists into new ascending-month collections, so the export is in order
       // and the view model's own lists are left as they are.
       await exportService.ExportIntegratedDoseRateGraphs(
           new ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModelDesktop.Instance.ProfessionalOpenRadiationMonthDoseListe.OrderBy(data => data.Month)),
           new ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModelDesktop.Instance.OtherOpenRadiationMonthDoseListe.OrderBy(data => data.Month)));
    }

    public ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas> ProfessionalSource
    {
        get => (ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>)GetValue(ProfessionalSourceProperty);
        set => SetValue(ProfessionalSourceProperty, value);
    }

    public ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas> OtherSource
    {
        get => (ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>)GetValue(OtherSourceProperty);
        set => SetValue(OtherSourceProperty, value);
    }
}
