/*
 * Desktop main page view model exposing a shared static instance and a settable ContentView.
 */
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop
{
    public partial class MainPageViewModelDesktop : BaseViewModel
    {
        public static MainPageViewModelDesktop Instance { get; } = new();
        /// <summary>
        /// Stored through the base class's GetValue and SetValue.
        /// </summary>
        public ContentView View { get => GetValue<ContentView>(); set => SetValue(value); }
        public MainPageViewModelDesktop()
        {

        }
    }
}
