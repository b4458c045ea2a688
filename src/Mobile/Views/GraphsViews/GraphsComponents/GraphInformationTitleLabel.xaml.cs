/*
 * Label subclass that likewise builds itself from its companion XAML markup when constructed.
 */
namespace VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
public partial class GraphInformationTitleLabel : Label
{
	public GraphInformationTitleLabel()
	{
		InitializeComponent();
	}
}
