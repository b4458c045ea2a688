/*
 * A Frame subclass whose constructor loads its content from the paired XAML markup.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

namespace VeldeLia.Desktop.Components.MeasureDetailsPageDesktopComponents;

public partial class BadgeMeasureSendDesktop : Frame{
	public BadgeMeasureSendDesktop(){
		InitializeComponent();
	}
}
