/*
 * Shows OpenRadiation measures in a chart inside a border: the Source property holds the
 * collection, and the constructor binds the chart's items to it, so setting Source, directly or
 * through a binding, updates the chart.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Utils.CustomControls;

namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;

public partial class GraphDoseRateOpenRadiation : Border
{
	public GraphDoseRateOpenRadiation()
	{
		InitializeComponent();
		// The binding reads from this view itself rather than the inherited BindingContext, so the
		// chart follows Source whatever the page's context is.
		Chart.SetBinding(CustomStepArea.ItemsSourceProperty, new Binding("Source", BindingMode.Default, null, null, null, this));
	}

    /// <summary>
    /// Defaults to null and binds two-way unless a binding says otherwise.
    /// </summary>
    public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(ObservableCollection<OpenRadiationMeasure>), typeof(GraphDoseRateOpenRadiation), default(ObservableCollection<OpenRadiationMeasure>), BindingMode.TwoWay);
    public ObservableCollection<OpenRadiationMeasure> Source
    {
        get { return (ObservableCollection<OpenRadiationMeasure>)GetValue(SourceProperty); }
        set { SetValue(SourceProperty, value); }
    }
}
