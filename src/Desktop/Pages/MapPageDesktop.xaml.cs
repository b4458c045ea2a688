/*
 * Desktop map view whose constructor only loads its XAML-defined layout.
 */
namespace VeldeLia.Desktop.Pages;

public partial class MapPageDesktop : ContentView
{
	public MapPageDesktop()
	{
		InitializeComponent();
	}
}
