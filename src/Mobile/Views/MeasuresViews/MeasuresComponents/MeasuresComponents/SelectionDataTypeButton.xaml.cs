/*
 * Button subclass whose look comes from its XAML markup, loaded at construction.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
public partial class SelectionDataTypeButton : Button
{
	public SelectionDataTypeButton()
	{
		InitializeComponent();
	}
}
