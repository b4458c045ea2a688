/*
 * Event handlers for a measure summary page. Each handler stores the user's choice in a page
 * property and restyles its button group: the chosen button gets a white background and black
 * text, and the others get a transparent background and the DarkGray500 resource color.
 * Environment (four buttons), sensor position (two) and weather (two) each behave as single-choice
 * groups. Checkboxes flip boolean flags, the editor mirrors the comment text, and the tag button
 * adds validated tags. Back and close reset the scroll position before showing the summary popup,
 * and save awaits Summarize.
 */
#pragma warning disable CS0618 // Le type ou le membre est obsolète

using VeldeLia.Camera;
using VeldeLia.Desktop.Components.GlobalComponents.Buttons;
using VeldeLia.Ble;
using VeldeLia.Desktop.MainDesktop;
using VeldeLia.Embedded;
using VeldeLia.Resources.Strings;
using VeldeLia.ServicesManager.OpenRadiationServicesManager;
using Syncfusion.Maui.Gauges;
using View = Microsoft.Maui.Controls.View;

namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

public partial class OpenRadiationSummaryPageDesktop
{
    public OpenRadiationSummaryPageDesktop()
    {
        InitializeComponent();
    }
    
    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        // The scroll task is discarded, so the popup call runs at once without waiting for the
        // animated scroll to finish.
        _ = scrollView.ScrollToAsync(0, PageTitle, ScrollToPosition.Start, true);
        MainPageDesktop.Instance?.DisplaySummaryPopup();
    }

    private void CountryButton_OnClicked(object? sender, EventArgs e)
    {
        // Stores a fixed lowercase code rather than localized button text, so the stored value
        // does not depend on the display language.
        MeasureEnvironmentEntry = "country";
            
        ButtonCountryBackground = Colors.White;
        ButtonCityBackground = Colors.Transparent;
        ButtonInsideBackground = Colors.Transparent;
        ButtonOnRoadBackground = Colors.Transparent;
            
        ButtonCountryTextColor = Colors.Black;
        // If Application.Current is null, the conditional access yields null and the unselected
        // buttons get a null text color.
        ButtonCityTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonInsideTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonOnRoadTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
    }

    private void CityButton_OnClicked(object? sender, EventArgs e)
    {
        MeasureEnvironmentEntry = "city";
            
        ButtonCountryBackground = Colors.Transparent;
        ButtonCityBackground = Colors.White;
        ButtonInsideBackground = Colors.Transparent;
        ButtonOnRoadBackground = Colors.Transparent;
            
        ButtonCountryTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonCityTextColor = Colors.Black;
        ButtonInsideTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonOnRoadTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
    }

    private void InsideButton_OnClicked(object? sender, EventArgs e)
    {
        MeasureEnvironmentEntry = "inside";
            
        ButtonCountryBackground = Colors.Transparent;
        ButtonCityBackground = Colors.Transparent;
        ButtonInsideBackground = Colors.White;
        ButtonOnRoadBackground = Colors.Transparent;
            
        ButtonCountryTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonCityTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonInsideTextColor = Colors.Black;
        ButtonOnRoadTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
    }

    private void OnRoadButton_OnClicked(object? sender, EventArgs e)
    {
        MeasureEnvironmentEntry = "road";
            
        ButtonCountryBackground = Colors.Transparent;
        ButtonCityBackground = Colors.Transparent;
        ButtonInsideBackground = Colors.Transparent;
        ButtonOnRoadBackground = Colors.White;
            
        ButtonCountryTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonCityTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonInsideTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonOnRoadTextColor = Colors.Black;
    }

    private void ButtonOnGround_OnClicked(object? sender, EventArgs e)
    {
        // The ground button stores ON_TROLLEY and the one-meter button stores ON_CHEST; these are
        // the only two values this group sets.
        SonSensorEntry = "ON_TROLLEY";
            
        ButtonOnGroundBackground = Colors.White;
        ButtonAtOneMeterBackground = Colors.Transparent;

        ButtonOnGroundTextColor = Colors.Black;
        ButtonAtOneMeterTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        
        
    }

    private void ButtonAtOneMeter_OnClicked(object? sender, EventArgs e)
    {
        SonSensorEntry = "ON_CHEST";

        ButtonOnGroundBackground = Colors.Transparent;
        ButtonAtOneMeterBackground = Colors.White;
        
        // Mirrors ButtonOnGround_OnClicked so that exactly one of the two sensor-position buttons
        // shows as selected.
        ButtonOnGroundTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonAtOneMeterTextColor = Colors.Black;
    }

    private void ButtonNoRain_OnClicked(object? sender, EventArgs e)
    {
        MeasureWeatherConditionEntry = "no_rain";

        ButtonNoRainBackground = Colors.White;
        ButtonRainBackground = Colors.Transparent;

        ButtonNoRainTextColor = Colors.Black;
        ButtonRainTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
    }

    private void ButtonRain_OnClicked(object? sender, EventArgs e)
    {
        // Setting both the value and both button styles together keeps the weather choice and its
        // highlight in step.
        MeasureWeatherConditionEntry = "rain";

        ButtonNoRainBackground = Colors.Transparent;
        ButtonRainBackground = Colors.White;

        ButtonNoRainTextColor = (Color?)Application.Current?.Resources["DarkGray500"];
        ButtonRainTextColor = Colors.Black;
    }

    private void ProfessionalCheckBox_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        // Flips the flag on each event instead of copying e.Value, so the flag matches the box
        // only while both start out equal.
        IsCheckedSaveProfessionalDoseCheckbox = !IsCheckedSaveProfessionalDoseCheckbox;
    }

    private void OtherCheckBox_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        IsCheckedSaveOtherDoseCheckbox = !IsCheckedSaveOtherDoseCheckbox;
    }

    private void NotSaveCheckBox_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        IsCheckedNotSaveDoseCheckbox = !IsCheckedNotSaveDoseCheckbox;
    }

    private void CommentEditor_OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        // Interpolation turns a null NewTextValue into an empty string, so the comment property
        // never receives null from here.
        CurrentMeasureComment = $"{e.NewTextValue}";
    }
    
    private void AddTagButton_OnClicked(object? sender, EventArgs e)
    {
        // An empty entry or one containing a space is rejected, and the entry text is left as
        // typed so the user can correct it.
        if (string.IsNullOrEmpty(TagsEntryValue) || TagsEntryValue.Contains(' '))
            return;

        // Each tag takes 40 units and 60 more are reserved, within a 540 limit. With 11 tags the
        // check gives 12*40+60 = 540, which is not over the limit, so the tag is added. With 12
        // tags it gives 13*40+60 = 580, so the tag is rejected.
        if ((TagList.Count + 1) * 40 + 60 > 540)
        {
            // On overflow the entry is cleared and nothing is added, unlike the invalid-text case
            // above.
            TagsEntryValue = string.Empty;
            return;
        }

        AddTag(TagsEntryValue);
    }

    private void TagSelected_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        // Any tag checkbox change rebuilds the selected-tag list as a whole, so the handler does
        // not need to know which tag changed.
        RefreshTagSelectedList();
    }

    private void CloseButton_Clicked(object? sender, EventArgs e)
    {
        // Same reset as BackButton_Clicked, so the page reopens at the top whichever button closed
        // it.
        _ = scrollView.ScrollToAsync(0, PageTitle, ScrollToPosition.Start, true);   // La page début en top 
        
        MainPageDesktop.Instance?.DisplaySummaryPopup();
    }

    private async void SaveMeasure_OnClicked(object? sender, EventArgs e)
    {
        // Awaited inside an async void handler, so the click returns to the UI loop while
        // Summarize runs.
        await Summarize();
    }
}
