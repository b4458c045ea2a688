/*
 * ImageButton that loads its look from paired XAML when constructed.
 */
namespace VeldeLia.Mobile.Components.ProductsPageComponents;

public partial class HexagonalImageButton : ImageButton
{
	public HexagonalImageButton()
	{
		InitializeComponent();
	}
}
