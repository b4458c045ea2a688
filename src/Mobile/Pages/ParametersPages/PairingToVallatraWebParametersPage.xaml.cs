/*
 * Sets up the page for pairing with Vallatra Web and choosing whether data is shared. The
 * constructor binds the page to the view model's Instance, asks it to check sharing and pairing,
 * then adjusts the layout for smaller screens. The handlers pass user actions to that same
 * Instance.
 */
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Langs;
using VeldeLia.Utils;

namespace VeldeLia.Mobile.Pages.ParametersPages;

public partial class PairingToVallatraWebParametersPage : GradientContentPage
{
    public PairingToVallatraWebParametersPage()
	{
		InitializeComponent();
		BindingContext = ParametersPageViewModel.Instance;
        ParametersPageViewModel.Instance.CheckSharedDatasAndPair();
        SetResponsiveComponents();
	}

    private void StartScanForPairingToVallatraWeb(object sender, EventArgs e)
    {
        // Pushes the scanner page onto the Shell navigation stack, so going back returns here.
        Shell.Current.Navigation.PushAsync(new ScannerPairingToVallatraWebParametersPage());
    }

    private void NotSharedDatasVallatraWeb_CheckedChange(object sender, CheckedChangedEventArgs e)
    {
        // When a box is unchecked, the handler picks the other option, so clearing one box selects
        // the other choice in the view model.
        if (((CheckBox)sender).IsChecked)
            ParametersPageViewModel.Instance.UpdateNotSharedDatasVallatraWeb();
        else
            ParametersPageViewModel.Instance.UpdateSharedDatasVallatraWeb();
    }

    private void SharedDatasVallatraWeb_CheckedChange(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
            ParametersPageViewModel.Instance.UpdateSharedDatasVallatraWeb();
        else
            ParametersPageViewModel.Instance.UpdateNotSharedDatasVallatraWeb();
    }

    void SetResponsiveComponents()
    {
        // Medium is tested before little; other screen sizes keep the sizes set in XAML.
        if (ScreenSizeChecker.IsMediumScreen())
        {
            // The true flag makes the basis relative, so 0.07 is 7% of the flex container's main
            // axis.
            FlexLayout.SetBasis(PageTitleLabel, new Microsoft.Maui.Layouts.FlexBasis(0.07f, true));
        }
        else if (ScreenSizeChecker.IsLittleScreen())
        {
            FlexLayout.SetBasis(PageTitleLabel, new Microsoft.Maui.Layouts.FlexBasis(0.07f, true));

            FlexLayout.SetBasis(QuestionLabel, new Microsoft.Maui.Layouts.FlexBasis(0.18f, true));


            FlexLayout.SetBasis(AnswerLine, new Microsoft.Maui.Layouts.FlexBasis(0.1f, true));

            FlexLayout.SetBasis(CardNotAppair, new Microsoft.Maui.Layouts.FlexBasis(0.3f, true));
            CardNotAppair.Padding = new Thickness() { Top = 12 };
            FlexLayout.SetBasis(CardAppairLoading, new Microsoft.Maui.Layouts.FlexBasis(0.28f, true));

            FlexLayout.SetBasis(AppairButton, new Microsoft.Maui.Layouts.FlexBasis(0.17f, true));
            AppairButton.WidthRequest = 280;
        }

    }

}
