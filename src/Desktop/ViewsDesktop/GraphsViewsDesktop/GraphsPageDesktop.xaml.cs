/*
 * Sets up a graphs view bound to the shared graphs view-model singleton. On construction it loads
 * the data to show, then sets visibility for the real-time count-rate and dose-rate graphs, the
 * no-data message and the dose-rate graph. The information button swaps the main page's displayed
 * view for an information page.
 */
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Buttons;
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop
{
    public partial class GraphsPageDesktop : ContentView
    {
        public GraphsPageDesktop()
        {
            InitializeComponent();

            // Because the context is a shared instance, every constructed page binds to the same
            // state.
            this.BindingContext = GraphsPageViewModelDesktop.Instance;
            GraphsPageViewModelDesktop.Instance.InitDataToShow();
            GraphsPageViewModelDesktop.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageViewModelDesktop.Instance.SetRealTimeDoseRateGraphVisibility();
            GraphsPageViewModelDesktop.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageViewModelDesktop.Instance.SetOpenRadiationDoseRateGraphVisibility();
        }

        private void InformationButton_OnClicked(object sender, EventArgs e)
        {
            // Navigation works by replacing the main view-model's View property rather than
            // pushing a page, and each click creates a new information page.
            MainPageViewModelDesktop.Instance.View = new GraphsInformationPageDesktop();
        }
    }
}
