/*
 * A Label subclass whose look comes from its paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.ParametersViews.ParametersComponents
{
    public partial class LabelSubtitleParametersPage : Label
    {
        public LabelSubtitleParametersPage()
        {
            // Skipping this call leaves the XAML settings unapplied.
            InitializeComponent();
        }
    }
}
