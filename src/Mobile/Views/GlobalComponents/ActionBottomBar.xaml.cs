/*
 * Code-behind for a StackLayout bar whose content is defined in XAML and loaded by the
 * constructor.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.GlobalComponents
{
    #region Snippet_Barra_Inferior_Confirmacion_A

    public partial class ActionBottomBar : StackLayout
    {
        public ActionBottomBar()
        {
            InitializeComponent();
        }
    }

    #endregion
}
