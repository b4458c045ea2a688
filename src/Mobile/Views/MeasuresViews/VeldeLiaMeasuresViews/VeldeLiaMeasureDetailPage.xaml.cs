/*
 * Detail page for one measure: the constructor wraps the measure in a view model that serves as
 * binding context, the close handler pops this page, the delete handler passes the same measure to
 * a shared delete dialog, and the send handler delegates to the view model.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.VeldeLiaMeasuresPagesViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureDetailPageComponentsViewModels;
using Syncfusion.Maui.Inputs;
namespace VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;

public partial class VeldeLiaMeasureDetailPage : GradientContentPage
{
    readonly VeldeLiaMeasure _actualMeasure;
    readonly VeldeLiaMeasureDetailPageViewModel _detailPageViewModel;

    public VeldeLiaMeasureDetailPage(VeldeLiaMeasure measure)
    {
        InitializeComponent();
        _actualMeasure = measure;
        _detailPageViewModel = new VeldeLiaMeasureDetailPageViewModel(measure);
        // XAML bindings resolve against this view model from here on.
        BindingContext = _detailPageViewModel;
    }

    void CloseButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    void DeleteButton_Clicked(object sender, EventArgs e)
    {
        // The dialog receives the measure this page was built with.
        DeleteDialogueViewModel.Instance.OpenDialog(_actualMeasure);
    }

    async void SendToVallatraWeb(object sender, EventArgs e)
    {       
        // Sending is left entirely to the view model.
        await _detailPageViewModel.SendMeasure();
    }
}
