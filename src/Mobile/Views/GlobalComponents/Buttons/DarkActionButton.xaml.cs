/*
 * Button subclass whose look comes from its XAML, loaded on construction.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.GlobalComponents.Buttons;
public partial class DarkActionButton : Button
{
	public DarkActionButton()
	{
		InitializeComponent();
	}
}
