/*
 * Chart frame whose data comes from the bindable Source collection of OpenRadiationMeasure. The
 * constructor binds ItemsSource on the element named Chart to this control's Source, so a page
 * that binds Source feeds the chart.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using VeldeLia.Datas.Measures;
using VeldeLia.Utils.CustomControls;
using System.Collections.ObjectModel;

namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;

[XamlFilePath("Desktop\\Components\\GraphsPageDesktopComponents\\GraphDoseRateOpenRadiationDesktop.xaml")]
public partial class GraphDoseRateOpenRadiationDesktop : Frame{
    public GraphDoseRateOpenRadiationDesktop(){
        InitializeComponent();
        // The binding's source is this control rather than its BindingContext, so Source stays the
        // chart's input whatever binding context the parent sets.
        Chart.SetBinding(Syncfusion.Maui.Charts.ChartSeries.ItemsSourceProperty,
               new Binding("Source", source: this));
    }

    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
                                                    
		propertyName: nameof(Source),
		returnType: typeof(ObservableCollection<OpenRadiationMeasure>),
		declaringType: typeof(GraphDoseRateOpenRadiationDesktop),
		defaultValue: default(ObservableCollection<OpenRadiationMeasure>));

    public ObservableCollection<OpenRadiationMeasure> Source{
        get => (ObservableCollection<OpenRadiationMeasure>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
