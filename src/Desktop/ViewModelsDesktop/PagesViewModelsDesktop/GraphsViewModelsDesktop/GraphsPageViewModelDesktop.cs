using VeldeLia.Mobile.ViewModels.GraphsViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop
{
    /// <summary>
    /// Graphs page of the desktop UI: the same graphs as the mobile one, with their own instance.
    /// </summary>
    public class GraphsPageViewModelDesktop : GraphsPageViewModel
    {
        /// <summary>
        /// 'new' hides the base Instance, so code typed as GraphsPageViewModel still gets the base
        /// instance.
        /// </summary>
        public static new GraphsPageViewModelDesktop Instance { get; } = new GraphsPageViewModelDesktop();
    }
}
