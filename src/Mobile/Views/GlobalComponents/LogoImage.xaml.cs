/*
 * Code-behind for an Image whose source and sizing are set in XAML.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GlobalComponents
{
    #region Logo_Imagen

    public partial class LogoImage : Image
    {
        public LogoImage()
        {
            InitializeComponent();
        }
    }

    #endregion
}
