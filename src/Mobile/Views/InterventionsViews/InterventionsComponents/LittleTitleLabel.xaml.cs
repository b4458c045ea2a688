/*
 * A Label subclass whose settings come from its XAML markup.
 */
using Microsoft.Maui;

namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

public partial class LittleTitleLabel : global::Microsoft.Maui.Controls.Label
{
	public LittleTitleLabel()
	{
		// Applies the settings declared in that markup.
		InitializeComponent();
	}
}
