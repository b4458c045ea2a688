#if WINDOWS || MACCATALYST
namespace VeldeLia.Desktop.GlobalComponentsDesktop;

public partial class TitleLabelDesktop : Label
{
	public TitleLabelDesktop()
	{
		InitializeComponent();
	}
}
#endif
