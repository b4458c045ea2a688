/*
 * Shows cumulative open-radiation dose as two chart series, one for professional data and one for
 * other data, each fed by a bindable property on this control. The constructor ties each series'
 * ItemsSource to the matching property, so whatever a host page binds into ProfessionalSource or
 * OtherSource is drawn. The series are coloured from two app resource colours. Export does not
 * read those properties: it takes the month dose lists from the GraphsPageViewModel singleton and
 * sorts them by month before handing them to the export service.
 */
using System.Collections.ObjectModel;
using VeldeLia.Services;
using VeldeLia.Datas.Graphs;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using Syncfusion.Maui.Charts;

namespace VeldeLia.Mobile.Components.GraphsPageComponents;

public partial class GraphOpenRadiationCumulativeDose : Frame
{
    public GraphOpenRadiationCumulativeDose()
    {
        InitializeComponent();
        
        // Using source: this makes each series follow this control's own property rather than its
        // BindingContext. Assigning a new collection to the property therefore redraws the chart.
        ChartProfessional.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ProfessionalSource", source: this));
        ChartOther.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("OtherSource", source: this));
        
        var paletteColors = new List<Brush>();
        
        // Both colours are read from the first merged dictionary only. First() throws if the app
        // has no merged dictionaries, and the indexer throws if the key is missing there.
        paletteColors.Add(new SolidColorBrush((Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["VallatraBlue"]));
        paletteColors.Add(new SolidColorBrush((Color)Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries.First()["DarkVallatraBlue"]));
        
        // The chart hands out brushes from this palette to its series in order.
        CartesianChart.PaletteBrushes = paletteColors;
        
    }
    
    async void ExportButton_OnClicked(object sender, EventArgs e)
    {
        // OrderBy builds new sorted sequences, so the view model's lists keep their order. The
        // export always receives the months in ascending order, whatever order the lists are in.
        var exportProfessionalList = new ObservableCollection<ProfessionalIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModel.Instance.ProfessionalOpenRadiationMonthDoseListe
            .OrderBy(data => data.Month).ToList()); var exportOtherList = new ObservableCollection<OtherIntegratedDoseOpenRadiationChartDatas>(GraphsPageViewModel.Instance.OtherOpenRadiationMonthDoseListe.OrderBy(data => data.Month).ToList()); await new ExportGraphsService().ExportIntegratedDoseRateGraphs(exportProfessionalList, exportOtherList);
    }

    // Professional collection
    public static readonly BindableProperty ProfessionalSourceProperty = BindableProperty.Create(
        propertyName: "ProfessionalSource",
        returnType: typeof(ObservableCollection<ProfessionalIntegratedDoseOpenRadiationChartDatas>),
        defaultBindingMode: BindingMode.TwoWay,
        declaringType: typeof(GraphOpenRadiationCumulativeDose));

    /// <summary>
    /// Bound two-way by default, and it backs the professional series' ItemsSource.
    /// </summary>
    public ObservableCollection<ProfessionalIntegratedDoseOpenRadiationChartDatas> ProfessionalSource
    {
        get { return (ObservableCollection<ProfessionalIntegratedDoseOpenRadiationChartDatas>)GetValue(ProfessionalSourceProperty); }
        set { SetValue(ProfessionalSourceProperty, value); }
    }
    
    // Other collection
    public static readonly BindableProperty OtherSourceProperty = BindableProperty.Create(
        propertyName: "OtherSource",
        returnType: typeof(ObservableCollection<OtherIntegratedDoseOpenRadiationChartDatas>),
        defaultBindingMode: BindingMode.TwoWay,
        declaringType: typeof(GraphOpenRadiationCumulativeDose));

    /// <summary>
    /// Backs the other series' ItemsSource, mirroring ProfessionalSource.
    /// </summary>
    public ObservableCollection<OtherIntegratedDoseOpenRadiationChartDatas> OtherSource
    {
        get { return (ObservableCollection<OtherIntegratedDoseOpenRadiationChartDatas>)GetValue(OtherSourceProperty); }
        set { SetValue(OtherSourceProperty, value); }
    }
}
