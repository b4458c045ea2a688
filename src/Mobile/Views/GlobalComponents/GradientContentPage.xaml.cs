/*
 * Code-behind for a ContentPage whose gradient background and layout come from its XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.GlobalComponents
{
    #region Snippet_Fondo_Degradado

    public partial class GradientContentPage : ContentPage 
    {
        public GradientContentPage()
        {
            InitializeComponent();
        }
    }

    #endregion
}
