/*
 * Shows a finished open radiation measure so the user can review, tag and save it. The constructor
 * wraps the measure and the measure list in a view model and binds it, so most click handlers just
 * forward to that view model's select, tag and save methods. The page keeps the measure only to
 * read its Duration. Above 600, both the cancel button and the hardware back button ask for
 * confirmation before leaving; otherwise they pop the page at once. The position and weather rows
 * are laid out once, from the screen size, while the page is built.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureSummaryPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;
using System.Collections.ObjectModel;
using Microsoft.Maui.Layouts;

namespace VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;

/// <summary>
/// Page permettant de confirmer une mesure open radiation ou ambiance
/// </summary>
public partial class OpenRadiationSummaryPage : GradientContentPage
{
    #region VARIABLES

    /// <summary>
    /// View model de la page
    /// </summary>
    private readonly OpenRadiationSummaryPageViewModel _pageViewModel;

    /// <summary>
    /// Serial Measure Interface face à afficher, utilisé dans le mode OnBackButtonPressed
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;

    #endregion


    #region CONSTRUCTOR

    public OpenRadiationSummaryPage( OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures )
    {
        // InitializeComponent must run before SetResponsive, because it creates the named flex
        // layouts that SetResponsive changes.
        InitializeComponent();
        _pageViewModel = new OpenRadiationSummaryPageViewModel( measure, listOfMeasures );

        _measureActual = measure;
        // XAML bindings resolve against the view model rather than the page, so the handlers below
        // change state through it.
        BindingContext = _pageViewModel;

        SetResponsive();
    }

    #endregion


    #region BUTTON_EVENT

    /// <summary>
    /// Action du clique sur le bouton add-tag
    /// </summary>
    private void ButtonAddTag_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.AddTag();
    }

    /// <summary>
    /// Action du clique sur le bouton annulé
    /// </summary>
    private void ButtonCancel_OnClicked( object sender, EventArgs e )
    {
        // Above 600, the shared cancel dialog decides whether to leave. The early return keeps the
        // page from also being popped here.
        if ( _measureActual.Duration > 600 )
        {
            CancelMeasureDialogViewModel.Instance.OpenDialog();
            return;
        }
        
        Shell.Current.Navigation.PopAsync();
    }

    /// <summary>
    /// Action du clique sur le bouton enregistré
    /// </summary>
    private async void ButtonSave_OnClicked( object sender, EventArgs e )
    {
        await _pageViewModel.SaveMeasure();
    }

    #endregion


    #region RESPONSIVE

    /// <summary>
    /// Evalue la taille de l'appareil et ajuste le responsive
    /// </summary>
    public void SetResponsive()
    {
        // On a small screen each row may wrap onto a second line, so its height goes from 100 to
        // 200.
        if ( ScreenSizeChecker.IsLittleScreen() )
        {
            PositionFlexlayout.Wrap = FlexWrap.Wrap;
            PositionFlexlayout.HeightRequest = 200;

            WeatherFlexlayout.Wrap = FlexWrap.Wrap;
            WeatherFlexlayout.HeightRequest = 200;
        }
        else
        {
            PositionFlexlayout.Wrap = FlexWrap.NoWrap;
            PositionFlexlayout.HeightRequest = 100;

            WeatherFlexlayout.Wrap = FlexWrap.NoWrap;
            WeatherFlexlayout.HeightRequest = 100;
        }
    }

    #endregion


    #region DEVICE_EVENT

    /// <summary>
    /// Action du clique du boutton physique de l'appareil
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        if ( _measureActual.Duration > 600 )
        {
            // DisplayAlert resolves to true only when the validate button, passed as the accept
            // button, is tapped. The cancel title is reused as the dismiss label.
            DisplayAlert( AppRes.CancelMeasureDialog_Title_Cancel, AppRes.CancelMeasureDialog_Message_CancelMeasure,
                    AppRes.CancelMeasureDialog_Button_Validate, AppRes.CancelMeasureDialog_Title_Cancel )
                .ContinueWith( result =>
                {
                    if ( result.Result )
                    {
                        // ContinueWith can run off the UI thread, so the pop is sent back to the
                        // main thread before it touches navigation.
                        Device.BeginInvokeOnMainThread( async () => 
                        {
                            await Navigation.PopAsync();
                        } );
                    }
                } );
        }
        else
        {
            Shell.Current.Navigation.PopAsync();
        }

        // Returning true in both branches stops the platform's default back handling, so the page
        // leaves only through the pops above.
        return true;
    }

    #endregion

    #region AREA_EVENT
    /// <summary>
    /// The area, inside, distance and rain handlers come in pairs. Each one forwards to the view
    /// model's matching select method.
    /// </summary>
    private void CountryButton_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectCountryButton();
    }

    private void CityButton_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectCityButton();
    }

    #endregion

    #region INSIDE
    
    private void InsideButton_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectInsideButton();
    }

    private void OnRoadButton_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectOnRoadButton();
    }

    #endregion

    #region DISTANCE
    private void ButtonAtOneMeter_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectAtOneMeterButton();
    }

    private void ButtonOnGround_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectOnGroundButton();
    }

    #endregion

    #region RAIN
    private void ButtonRain_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectRainButton();
    }

    private void ButtonNoRain_OnClicked( object sender, EventArgs e )
    {
        _pageViewModel.SelectNoRainButton();
    }
    #endregion

    /// <summary>
    /// Checking the ground dose box clears the not-save flag, and the next handler does the
    /// reverse. Unchecking either box leaves the other as it is.
    /// </summary>
    private void GroundCheckBox_OnCheckedChanged( object sender, CheckedChangedEventArgs e )
    {
        if ( ((CheckBox)sender).IsChecked )
        {
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void NotSaveCheckBox_OnCheckedChanged( object sender, CheckedChangedEventArgs e )
    {
        if ( ((CheckBox)sender).IsChecked )
        {
            _pageViewModel.IsCheckedSaveGroundDoseCheckbox = false;
        }
    }
}
