#if WINDOWS || MACCATALYST
namespace VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;

public partial class DarkActionButtonDesktop : Button
{
	public DarkActionButtonDesktop()
	{
		InitializeComponent();
	}
}
#endif
