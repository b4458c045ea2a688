/*
 * A MAUI Label subclass with no behaviour of its own, styled entirely by its paired XAML markup.
 */
using System.CodeDom.Compiler;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Charts;
using System.Text.Json;
using System.Text.Json.Serialization;



namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;

public partial class GraphInformationTitleLabelDesktop : Label
{

	public GraphInformationTitleLabelDesktop()
	{
		// Loads the markup's property values onto this instance when it is constructed.
		InitializeComponent();
	}
}
