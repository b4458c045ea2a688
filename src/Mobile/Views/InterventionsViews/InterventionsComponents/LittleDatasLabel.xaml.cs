/*
 * A Label subclass whose constructor only loads its XAML markup.
 */
namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

public partial class LittleDatasLabel : Label
{
	public LittleDatasLabel()
	{
		this.InitializeComponent();
	}
}
