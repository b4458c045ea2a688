/*
 * Shows one measure's details. The constructor builds a view model from the given measure and
 * binds the page to it. The buttons swap the main view to a new MeasuresPageDesktop, open the
 * shared delete dialog for the stored measure, or await the view model's send.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureDetailComponentsViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.VeldeLiaMeasuresViewsDesktop;

public partial class VeldeLiaMeasureDetailsPageDesktop : ContentView
{
    /// <summary>
    /// Kept so the delete handler passes the same measure the view model was built from.
    /// </summary>
    private readonly VeldeLiaMeasure _actualMeasure;
    private readonly MeasureDetailsPageViewModelDesktop _detailPageViewModelDesktop;
    public VeldeLiaMeasureDetailsPageDesktop(VeldeLiaMeasure measure)
    {
        InitializeComponent();

        _actualMeasure = measure;
        _detailPageViewModelDesktop = new MeasureDetailsPageViewModelDesktop(measure);
        // Markup bindings resolve against this view model.
        BindingContext = _detailPageViewModelDesktop;
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogViewModelDesktop.Instance.OpenDialog(_actualMeasure);
    }

    /// <summary>
    /// This async void handler does not catch exceptions from SendMeasure.
    /// </summary>
    private async void SendToVallatraWeb(object sender, EventArgs e)
    {
        await _detailPageViewModelDesktop.SendMeasure();
    }
}
