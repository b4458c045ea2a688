/*
 * A Label subclass styled by its paired XAML, used as a heading.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.ParametersViews.ParametersComponents
{
    public partial class LabelTitleParametersPage : Label
    {
        public LabelTitleParametersPage()
        {
            // Applies the XAML-declared properties; without it, a default Label results.
            InitializeComponent();
        }
    }
}
