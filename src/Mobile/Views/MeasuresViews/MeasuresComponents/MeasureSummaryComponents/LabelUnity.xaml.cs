/*
 * Code-behind for a Label subclass; the constructor only loads its paired XAML markup.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class LabelUnity : Label
{
	public LabelUnity()
	{
		InitializeComponent();
	}

}
