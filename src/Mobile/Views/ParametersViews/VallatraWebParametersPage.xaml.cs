using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using VeldeLia.Mobile.ViewModels.ParametersViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;

namespace VeldeLia.Mobile.Views.ParametersViews;

/// <summary>
/// Page du paramétrage du couplage avec VallatraWeb.
/// </summary>
public partial class VallatraWebParametersPage : GradientContentPage
{
    public VallatraWebParametersPage()
    {
        InitializeComponent();
        // The view model is a shared instance, so its state carries over between instances of this
        // page.
        BindingContext = VallatraWebParametersPageViewModel.Instance;
        
        // Vérifier si nous sommes déjà connectés.

        if (VallatraWebService.Instance.CheckIfCookieIsValid().Result)
        {
            // A valid cookie means a session already exists, so the connected block is shown
            // without asking for credentials again.
            VallatraWebParametersPageViewModel.Instance.SetConnectedBlock();
        }
        else
        {
            // The disconnect is queued on the main thread and not awaited, so it runs after the
            // constructor returns and the page is built.
            MainThread.BeginInvokeOnMainThread(async () => await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb());
        }
    }
    
    #region EVENTS

    #region PICKER

    /// <summary>
    /// Méthode gérant le changement d'élément dans le picker.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement</param>
    private void Picker_OnSelectedIndexChanged(Object? sender, EventArgs e)
    {
        VallatraWebParametersPageViewModel.Instance.PickerChange();
    }

    /// <summary>
    /// Méthode qui gère le changement de texte dans le champ d'adresse.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void Address_OnTextChanged(Object? sender, TextChangedEventArgs e)
    {
        // Address, identifier and password changes all go through PickerChange, so any edit to the
        // form triggers the same reevaluation as a picker change.
        VallatraWebParametersPageViewModel.Instance.PickerChange();
    }

    #endregion
    
    #region ENTRIES

    /// <summary>
    /// Méthode qui gère le changement de texte dans le champ identifiant.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void Id_OnTextChanged(Object? sender, TextChangedEventArgs e)
    {
        VallatraWebParametersPageViewModel.Instance.PickerChange();
    }

    /// <summary>
    /// Méthode qui gère le changement de texte dans le champ mot de passe.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void PasswordEntry_OnTextChanged(Object? sender, TextChangedEventArgs e)
    {
        VallatraWebParametersPageViewModel.Instance.PickerChange();
    }

    #endregion

    #region BUTTONS

    /// <summary>
    /// Méthode qui gère le clic sur le bouton de mot de passe oublié.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private async void ForgetPassword(Object? sender, EventArgs e)
    {
        await VallatraWebParametersPageViewModel.Instance.ForgetPassword();
    }

    /// <summary>
    /// Méthode qui gère le clic sur le bouton de connexion à VallatraWeb.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void ConnectToVallatraWeb(Object? sender, EventArgs e)
    {
        VallatraWebParametersPageViewModel.Instance.ConnectToVallatraWeb();
    }
    
    /// <summary>
    /// Méthode qui gère le clic sur le bouton de déconnexion à VallatraWeb.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private async void DisconnectToVallatraWeb(Object? sender, EventArgs e)
    {
        await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb();
    }

    #endregion

    #region SERVER SWITCH

    /// <summary>
    /// Méthode qui gère le clic sur le switch du mode dosimètre personnel.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void PersonalDosimerterModeSwitch_OnToggled(Object? sender, ToggledEventArgs e)
    {
        // This handler is only wired to a Switch, so the sender is cast directly; any other sender
        // would throw an InvalidCastException.
        var s = (Switch) sender!;
        // The personal dosimeter switch drives the intervention mode setting.
        VallatraWebParametersPageViewModel.Instance.SetIsActivateInterventionMode(s.IsToggled);
    }
    
    /// <summary>
    /// Méthode qui gère le clic sur le switch du mode radiamètre envoi auto.
    /// </summary>
    /// <param name="sender">L'objet</param>
    /// <param name="e">Les arguments de l'événement.</param>
    private void RadiameterSendDatasModeSwitch_OnToggled(Object? sender, ToggledEventArgs e)
    {
        var s = (Switch) sender!;
        // The switch state is passed through as is, so on and off both reach the view model.
        VallatraWebParametersPageViewModel.Instance.SetIsActivateRadiameterSendDatas(s.IsToggled);
    }

    #endregion

    #endregion
}
