/*
 * Handles two button clicks: one replaces the main view with a settings page through the shared
 * main-page view model, the other starts a measurement through the shared measures view model.
 */
using System;
using VeldeLia.Desktop.ViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class StartMeasureComponentDesktop
{
    public StartMeasureComponentDesktop()
    {
        InitializeComponent();
    }
    
    private async void MeasureSettingsButton_Clicked(object sender, EventArgs e)
    {
        int pageCount = this.Navigation.NavigationStack.Count;
        // With one page on the stack the view is swapped; with two or more stacked pages the click
        // does nothing.
        if(pageCount < 2)
        {
            MainPageViewModelDesktop.Instance.View = new MeasureSettingsPageDesktop();
        }
    }

    private void StartMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasuresPageViewModelDesktop.Instance.StartMeasure();
    }
}
