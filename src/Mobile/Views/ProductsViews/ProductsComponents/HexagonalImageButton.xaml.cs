/*
 * Code-behind for an ImageButton subclass whose constructor only loads its XAML definition through
 * InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.ProductsViews.ProductsComponents
{
    public partial class HexagonalImageButton : ImageButton
    {
        public HexagonalImageButton()
        {
            InitializeComponent();
        }
    }
}
