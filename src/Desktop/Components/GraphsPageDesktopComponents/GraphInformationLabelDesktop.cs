/*
 * A Label subclass whose constructor loads its content from the paired XAML markup.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

namespace VeldeLia.Desktop.Components.GraphsPageDesktopComponents;

public partial class GraphInformationLabelDesktop : Label{
	public GraphInformationLabelDesktop(){
		InitializeComponent();
    }
}
