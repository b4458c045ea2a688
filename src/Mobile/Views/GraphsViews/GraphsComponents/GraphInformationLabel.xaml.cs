/*
 * Label subclass whose constructor loads the appearance defined in its paired XAML markup.
 */
namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;

public partial class GraphInformationLabel : Label
{
	public GraphInformationLabel()
	{
		InitializeComponent();
	}
}
