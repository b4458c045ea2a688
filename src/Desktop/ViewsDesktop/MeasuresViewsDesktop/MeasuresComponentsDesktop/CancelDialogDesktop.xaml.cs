/*
 * Code-behind for a popup about cancelling an open radiation measure. Cancel only closes the
 * dialog through its shared view model, while confirm cancels the measure, closes the dialog, then
 * swaps the main view.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using Syncfusion.Maui.Popup;


namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class CancelDialogDesktop : SfPopup
{
	/// <summary>
	/// Shared instance built once on first use of the type; the public constructor still allows
	/// separate copies.
	/// </summary>
	public static CancelDialogDesktop Instance { get; } = new CancelDialogDesktop();

	public CancelDialogDesktop()
	{
		InitializeComponent();
	}

	private void CancelButton_Clicked(object sender, EventArgs e)
	{
		CancelDialogViewModelDesktop.Instance.CloseDialog();
	}

	private void ValidButton_OnClicked(object sender, EventArgs e)
	{
		// The measure is cancelled before the dialog closes and the page changes.
		MeasuresPageViewModelDesktop.Instance.CancelOpenRadiationMeasure();

		CancelDialogViewModelDesktop.Instance.CloseDialog();
		// A new page object is assigned rather than reusing one, so the measures screen is rebuilt
		// after cancelling.
		MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
	}
}
