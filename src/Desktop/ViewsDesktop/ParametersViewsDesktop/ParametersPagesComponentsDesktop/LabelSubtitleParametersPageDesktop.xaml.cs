/*
 * Label subclass whose constructor only builds its look from the paired XAML.
 */
namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;

public partial class LabelSubtitleParametersPageDesktop : Label
{
    public LabelSubtitleParametersPageDesktop()
    {
		InitializeComponent();
	}
}
