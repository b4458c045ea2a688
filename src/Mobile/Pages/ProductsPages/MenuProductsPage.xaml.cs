/*
 * Code-behind for a XAML page built on GradientContentPage. The constructor loads the markup, and
 * the class declares one click handler for each image button.
 */
using VeldeLia.Mobile.Components.GlobalComponents;

namespace VeldeLia.Mobile.Pages.ProductsPages
{
    public partial class MenuProductsPage : GradientContentPage
    {
        public MenuProductsPage()
        {
            // InitializeComponent builds the elements declared in the XAML and connects any events
            // the markup names, so it must run before anything touches those elements.
            InitializeComponent();
        }

        /// <summary>
        /// Handlers use the standard EventHandler signature. Renaming one breaks any markup
        /// attribute that refers to it by name.
        /// </summary>
        private void ImageButton_VallatraOp_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraStick_OnClicked(object sender, EventArgs e)
        {
        }
        
        private void ImageButton_VallatraCRN_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraBoxIndoor_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraBoxOutdoor_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraLights_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraDrone_OnClicked(object sender, EventArgs e)
        {
        }

        private void ImageButton_VallatraSwarm_OnClicked(object sender, EventArgs e)
        {
        }
    }
}
