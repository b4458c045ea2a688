/*
 * Shows the details of one OpenRadiation serial measure. The constructor builds a view model from
 * the measure and binds the page to it. The buttons close the page, open the shared delete dialog
 * for that measure, or ask the view model to send it.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;

public partial class OpenRadiationDetailPage: GradientContentPage
{
    private readonly OpenRadiationDetailPageViewModel _detailPageViewModel;
    /// <summary>
    /// Kept beside the view model so the delete handler can pass the same measure object to the
    /// dialog.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _actualMeasure;

    public OpenRadiationDetailPage(OpenRadiationSerialMeasure measure)
    {
        _actualMeasure = measure;
        InitializeComponent();
        _detailPageViewModel = new OpenRadiationDetailPageViewModel(measure);
        // This runs after InitializeComponent, so the bindings of the loaded XAML elements resolve
        // against this view model.
        BindingContext = _detailPageViewModel;
    }

    private void ButtonClose_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private void ButtonDelete_OnClicked(object sender, EventArgs e)
    {
        DeleteDialogueViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private async void ButtonSend_OnClicked(object sender, EventArgs e)
    {
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }
}
