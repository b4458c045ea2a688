/*
 * Desktop view for one OpenRadiation serial measure. The constructor wraps the measure in a view
 * model and binds to it. The buttons open a shared delete dialog for the measure, swap the main
 * page back to a new measures list, or ask the view model to send the measure.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureDetailComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop
{
    public partial class OpenRadiationDetailPageDesktop : ContentView
    {
        private readonly OpenRadiationDetailPageViewModelDesktop _detailPageViewModel;
        /// <summary>
        /// Held apart from the view model because the delete dialog takes the raw measure.
        /// </summary>
        private readonly OpenRadiationSerialMeasure _actualMeasure;

        public OpenRadiationDetailPageDesktop(OpenRadiationSerialMeasure measure)
        {
            _actualMeasure = measure;
            // Builds the XAML controls; setting BindingContext afterwards lets their bindings
            // resolve against the view model.
            InitializeComponent();
            _detailPageViewModel = new OpenRadiationDetailPageViewModelDesktop(measure);
            BindingContext = _detailPageViewModel;
        }

        private void DeleteButton_Clicked(object sender, EventArgs e)
        {
            DeleteDialogViewModelDesktop.Instance.OpenDialog(_actualMeasure);
        }

        private void CloseButton_Clicked(object sender, EventArgs e)
        {
            // Close and back share this effect, each replacing the main view with a newly built
            // measures page.
            MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        }

        private void BackButton_Clicked(object sender, TappedEventArgs e)
        {
            MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        }

        /// <summary>
        /// Being async void as an event handler, an exception from the send has no awaiting caller
        /// to receive it.
        /// </summary>
        private async void SendToOpenRadiationButton_OnClicked(object sender, EventArgs e)
        {
            await _detailPageViewModel.SendMeasureToOpenRadiation();
        }
    }
}
