using VeldeLia.Datas;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services.USB;
using System.Collections.ObjectModel;
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Services;
using VeldeLia.Utils;
using VeldeLia.Mobile.Components.GlobalComponents;
using Microsoft.Maui.ApplicationModel;
using VeldeLia.Application.Permissions.BluetoothPermissions;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels;

/// <summary>
/// Classe représentant la ViewModel associée à la page détecteurs.
/// </summary>
public class SensorsPageViewModel : BaseViewModel
{
    #region Singleton

    /// <summary>
    /// A single shared instance built on UsbService.Instance. Constructing it loads the favourite
    /// sensor through SetFavoriteSensor.
    /// </summary>
    public static SensorsPageViewModel Instance { get; } = new (UsbService.Instance);
    
    #endregion
    
    /// <summary>
    /// Liste des services Bluetooth connectés qui ont des caractéristiques pour communiquer.
    /// </summary>
    public List<IDevice> BleDevicesList = new();
    
    /// <summary>
    /// Service USB associé à l'appareil.
    /// </summary>
    private readonly IUsbService _usbService;
    private UsbService _usbservice;

    /// <summary>
    /// Constructeur
    /// </summary>
    public SensorsPageViewModel(UsbService usbservice)
    {
        // Both fields receive the same UsbService object.
        _usbService = usbservice;
        _usbservice = usbservice;
        SetFavoriteSensor();
    }

    #region Favorite sensor card

    /// <summary>
    /// Sensor que l'utilisateur a connecté en dernier.
    /// </summary>
    private LastConnectedSensor favoriteSensor;

    /// <summary>
    /// Champ liant la propriete IsFavoriteSensorAvailable
    /// </summary>
    public bool IsFavoriteSensorAvailable;


    /// <summary>
    /// Nom du sensor favori.
    /// </summary>
    public string FavoriteSensorName {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Numéro de serie du sensor favori.
    /// </summary>
    public string FavoriteSensorSerialNumber {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Date de derniere connexion au sensor favori.
    /// </summary>
    public string FavoriteSensorLastConnexion {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Visibilité du contenu de la carte favorisée
    /// </summary>
    public bool IsVisibleFavoriteSensorCardContent {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Initialise les propriétés du sensor favori (nom, numéro de serie, date de dernière connexion)
    /// </summary>
    public void SetFavoriteSensor()
    {
        // This expects the stored table to return at least one row. Row 0 is treated as the
        // favourite.
        favoriteSensor = new LastConnectedSensor().Select()[0];
        
        //Si il existe un sensor favori
        if (favoriteSensor.Name != "") {
            FavoriteSensorName = favoriteSensor.Name;
            FavoriteSensorSerialNumber = favoriteSensor.SerialNumber;
            FavoriteSensorLastConnexion = favoriteSensor.LastConnexion.ToLongDateString();
            
            IsVisibleFavoriteSensorCardContent = true;
            IsVisibleFavoriteSensorInfoText = false;
        }
        else {
            IsVisibleFavoriteSensorCardContent = false;
            IsVisibleFavoriteSensorInfoText = true;
        }

        // The card is always restored to full opacity, since ConnectLastSensorConnected dims it to
        // 0.5 during a reconnect attempt.
        FavoriteSensorCardOpacity = 1;
    }

    
    
    /// <summary>
    /// Texte d'indication de la disponibilité du sensor favori (disponible ou non)
    /// </summary>
    public string FavoriteSensorAvailabilityText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    
    /// <summary>
    /// Couleur du texte d'indication de la disponibilité du sensor favori
    /// </summary>
    public Microsoft.Maui.Graphics.Color FavoriteSensorAvailabilityTextColor
    {
        get => GetValue<Microsoft.Maui.Graphics.Color>();
        set => SetValue(value);
    }
    
    
    /// <summary>
    /// Chemin de l'image d'indication de la disponibilité du sensor favori
    /// </summary>
    public string FavoriteSensorAvailabilityImage
    {
        get => GetValue<string>();
        set => SetValue(value);
    }


    /// <summary>
    /// Paramètre les propriétés [FavoriteSensorAvailabilityText] et [FavoriteSensorAvailabilityImage] selon la disponivilité du sensor favori
    /// </summary>
    private void SetFavoriteSensorAvailability()
    {
        FavoriteSensorAvailabilityText = IsFavoriteSensorAvailable 
            ? AppRes.SensorPage_FavoriteSensorState_SensorAvailable 
            : AppRes.SensorPage_FavoriteSensorState_SensorUnavailable;

        // The first merged resource dictionary must define "VallatraBlue" and "VallatraRed" as
        // Color values, because the indexer and cast depend on them.
        FavoriteSensorAvailabilityTextColor = IsFavoriteSensorAvailable 
            ? (Color)Microsoft.Maui.Controls.Application.Current!.Resources.MergedDictionaries.First()["VallatraBlue"]
            : (Color)Microsoft.Maui.Controls.Application.Current!.Resources.MergedDictionaries.First()["VallatraRed"];

        FavoriteSensorAvailabilityImage = IsFavoriteSensorAvailable ? "bluetooth.png" : "bluetooth_red.png";
    }
    
    
    /// <summary>
    /// Paramètre les propriétés [FavoriteSensorAvailabilityText], [FavoriteSensorAvailabilityTextColor] et [FavoriteSensorAvailabilityImage] 
    /// dans le cas ou une recherche de sensor est en cours
    /// </summary>
    private void SetFavoriteSensorSearching()
    {
        FavoriteSensorAvailabilityText = "Recherche en cours ...";
        FavoriteSensorAvailabilityTextColor = Colors.Gray;
        FavoriteSensorAvailabilityImage = "";
    }
    
    
    /// <summary>
    /// Permet la connexion avec le sensor favori si celui-ci est trouvé 
    /// </summary>
    public async void ConnectLastSensorConnected()
    {
        //Si la la favorite sensor est disponible
        if (IsFavoriteSensorAvailable)
        {
            //Animation pour indiquer que la tentative de reconnexion est en cours
            FavoriteSensorCardOpacity = 0.5;
            
            //Récupération du IDevice du favoriteSensor parmi les sensors en bluetooth détecté
            IDevice? sensor = BleDevicesList.Find(x => x.Name == favoriteSensor.SerialNumber);
            
            //Récupération du bluetooth service pour essayer de se connecter au sensor
            if (sensor != null && await BluetoothService.Instance.ConnectBluetootSensor(sensor))
            {
                // Mise à jour de la derniere reconnexion au sensor
                favoriteSensor.LastConnexion = DateTime.Now;
                // LastConnexion is only persisted after a successful connection, so a failed
                // attempt keeps the previous date.
                favoriteSensor.Update();
            }

            // délai pour pouvooir laisser l'info-bulle s'afficher
            await Task.Delay(1);


            //On retire l'animation pour le bouton indiquant que la connexion c'est terminée
            FavoriteSensorCardOpacity = 1;
        }
        
    }
    
    /// <summary>
    /// Permet d'afficher un message si il n'y a pas de sensor favoris
    /// </summary>
    public bool IsVisibleFavoriteSensorInfoText {
        get => GetValue<bool>();
        set => SetValue(value);
    }


    /// <summary>
    /// Opacité no selectionné
    /// </summary>
    public double FavoriteSensorCardOpacity {
        get => GetValue<double>();
        set => SetValue(value);
    }
    
    #endregion

    #region List of devices

    /// <summary>
    /// Liste des détecteurs prêt à se connecter.
    /// </summary>
    public ObservableCollection<SensorModel> ListOfDevices
    {
        get => GetValue<ObservableCollection<SensorModel>>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Initialise la liste des détecteurs
    /// </summary>
    public void InitializeListOfDevices()
    {
        ListOfDevices = new ObservableCollection<SensorModel>();
        BleDevicesList = new List<IDevice>();
        // Starting a new search always shows the not-connected block again.
        IsVisibleNotConnectedBlock = true;
        IsVisibleConnectedBlock = false;
    }

    internal void ClearList()
    {
        // This clears the existing collections in place, so bound views keep the same
        // ListOfDevices instance. InitializeListOfDevices replaces both collections instead.
        ListOfDevices.Clear();
        BleDevicesList.Clear();
    }
    
    ///<summary>
    /// Propriété liant la visibilité de l'affichage du Loader.
    ///</summary>
    public bool IsVisibleLoader {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    ///<summary>
    /// Propriété liant la visibilité de l'affichage du Button de recherche des appareils.
    ///</summary>
    public bool IsVisibleSearchButton {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Méthode permettant d'afficher le bouton de recherche ou le loader en fonction de l'état de recherche.
    /// </summary>
    /// <param name="isSearching">Indique si recherche est en cours.</param>
    public void SetVisibleSearchButtonOrLoader(bool isSearching)
    {
        //Affichage du loader si recherche en cours.
        IsVisibleLoader = isSearching;
        //Affichage du bouton de recherche si pas de recherche en cours.
        IsVisibleSearchButton = !isSearching;
    }
    
    /// <summary>
    /// Compteur du nombre de clic via le boutton de recherche
    /// </summary>
    private int SearchButtonNumberOfClick;
    
    /// <summary>
    /// Methode afin de scanner les sensors USB et Bluetooth
    /// </summary>
    public async Task SearchAllSensorsBleAndUSB()
    {
        // SearchButtonNumberOfClick acts as a re-entry guard. While a search runs it is 1, so
        // further clicks do nothing. Every path below must bring it back to 0, or the search
        // button stays inert.
        if (SearchButtonNumberOfClick <= 0)
        {
            SearchButtonNumberOfClick++;
            // The availability flag and card state are reset, and both lists are emptied, before
            // scanning, so nothing from a previous scan counts as found.
            IsFavoriteSensorAvailable = false;
            SetFavoriteSensorSearching();
            InitializeListOfDevices();

            SearchUSBDevices();

            //On verifie si le bluetooth est bien accordé
            if (await PermissionsService.Instance.CheckBluetoothStatus())
            {
                //Affichage des appareils bluetooth
                await SearchBluetoothDevices();
            }
            else
            {
                if (await Shell.Current.DisplayAlert(AppRes.SensorPage_DialogTitle_Permissions,
                        AppRes.SensorPage_DialogTexte_CollectBacgroundDatas,
                        AppRes.SensorPage_DialogButton_Accept, AppRes.SensorPage_DialogButton_Deny))
                {
                    //On demande l'acces a la localisation can du bluetooth
                    bool IsBluetoothOn = await PermissionsService.Instance.RequestBluetoothAccess();

                    if (IsBluetoothOn)
                    {
                        //On teste le booleen just en dessous pour savoir si on a la location on permanance
                        IsBluetoothOn = await Permissions.CheckStatusAsync<Permissions.LocationAlways>() == PermissionStatus.Granted;
                    }
                    
                    //On regarde si le bluetooth est bien autorisé
                    if (IsBluetoothOn)
                    {
                        //On affiche les appareils bluetooth a proximité
                        await SearchBluetoothDevices();
                    }
                    else
                    {
                        //On demande si l'application possède l'authorisation pour la localisaiton en arrière plan
                        if (PlatformChecker.IsAndroid())
                        {
                            //Si on a pas la localisation en permanance
                            if (await Permissions.CheckStatusAsync<Permissions.LocationAlways>() != PermissionStatus.Granted)
                            {
                                //On demande d'avoir la localisation
                                await Permissions.RequestAsync<Permissions.LocationAlways>();

                                //Si maintenant on a cette authorisation on demande l'authorisation du bluetooth
                                //Sinon on envoie une snackBar d'erreur de la necessité des authorisations
                                if (await Permissions.CheckStatusAsync<Permissions.LocationAlways>() ==
                                    PermissionStatus.Granted)
                                {
                                    // After LocationAlways is obtained, the scan still runs only
                                    // if the Bluetooth permission is also granted.
                                    if (await new BluetoothPermissions().CheckStatusAsync() == PermissionStatus.Granted)
                                    {
                                        //On affiche les appareils bluetooth a proximité
                                        await SearchBluetoothDevices();
                                    }
                                }
                                else
                                {
                                    await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedLocalicationAndProximityAuthorization);
                                    // Returns the counter to 0 when location was refused.
                                    SearchButtonNumberOfClick -= 1;
                                }
                            }
                        }
                        else
                        {
                            // Returns the counter to 0 when Bluetooth was refused on platforms
                            // other than Android.
                            await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothAuthorization);
                            SearchButtonNumberOfClick -= 1;
                        }
                    }

                    //Remet le bouton recherche et le bouton de conenxion
                    SetVisibleSearchButtonOrLoader(false);
                    // This forces the counter back to 0 whichever permission branch ran. Some
                    // branches already decremented it, and the branch at 349 decrements it only
                    // when the scan actually runs.
                    SearchButtonNumberOfClick = 0;
                }
                else
                {
                    // The user declined the dialog, so no scan runs and the counter is returned to
                    // 0 here.
                    SearchButtonNumberOfClick -= 1;
                }
            }
            
            // This runs after the scan so the card reflects whether the favourite was seen.
            // IsFavoriteSensorAvailable was reset to false at the start of the search.
            SetFavoriteSensorAvailability();
        }
    }

    /// <summary>
    /// Methode afin d'ajouter les sensors USB a la liste
    /// </summary>
    public void SearchUSBDevices()
    {
    }

    /// <summary>
    /// Recherche les devices bluetooth à proximité.
    /// </summary>
    public async Task SearchBluetoothDevices()
    {
        //Vérifie si l'appareil a activé le Bluetooth
        if (await BluetoothService.Instance.IsBluetoothStateOn())
        {
            // The loader replaces the search button while the scan is awaited.
            SetVisibleSearchButtonOrLoader(true);

            await BluetoothService.Instance.StartSearchBleDevices();
            
            // An empty list after the scan means no device was added, including the favourite.
            if (BleDevicesList.Count == 0)
            {
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.SensorPage_SnackBar_NoSensorDetected);
            }
        }
        else
        {
            //On change les boutons
            SetVisibleSearchButtonOrLoader(false);
            
            //On envoie la snackbar error qui vérifie si le bluetooth est désactivé ou en états inconnue
            if (PlatformChecker.IsAndroid())
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothActivation);
            }
            else
            {
                if (await BluetoothService.Instance.IsBluetoothStateUnKnow())
                {
                    //Si le bluetooth est en état inconnue, on attend et on reessaye de scan les appareils bluetooth
                    await Task.Delay(1500);

                    // The return is required. The recursive call has already run the final
                    // decrement of SearchButtonNumberOfClick, so falling through would decrement
                    // it a second time. On platforms other than Android, an unknown Bluetooth
                    // state is retried every 1500 ms until the state is known.
                    await SearchBluetoothDevices();
                    return;
                }
                else
                {
                    //Sinon on affiche l'erreur du bluetooth désactivé ou pas autorisé
                    await SnackbarError.Instance.ShowSnackbar(AppRes.SensorsPage_NeedBluetoothAuthorizationAndActivation);
                }
            }
        }
        
        // This is the single decrement that closes a search started with the counter at 1. It runs
        // whether or not Bluetooth was on.
        SearchButtonNumberOfClick -= 1;
    }

    /// <summary>
    /// Ajoute un VallatraStick dans la liste des sensors
    /// </summary>
    public void AddVallatraStickBleToList(IDevice device)
    {
        //Si la liste des appareils en bluetoooth ne contient pas le sensor (au cas où il n'adresse pas le meme message que sur USB),
        //on l'ajoute a la liste des appareils disponibles.
        if (!BleDevicesList.Contains(device) && device.Name != favoriteSensor.SerialNumber)
        {
            // A device whose name equals the favourite's serial number is kept only in
            // BleDevicesList, not in ListOfDevices, because the favourite card represents it.
            // ConnectLastSensorConnected finds it there by that name. Devices already in
            // BleDevicesList are ignored.
            BleDevicesList.Add(device);
            ListOfDevices.Add(new VallatraStickModel(device.Name, "bluetooth.png"));
        }
        else if (!BleDevicesList.Contains(device))
        {
            // Reaching this line means the device is the favourite. This and the VallatraGm method
            // are the only places that set IsFavoriteSensorAvailable to true.
            BleDevicesList.Add(device);
            IsFavoriteSensorAvailable = true;
        }
    }

    /// <summary>
    /// Ajoute un VallatraGm dans la liste des sensors
    /// </summary>
    /// <param name="device">Le device en bluetooth du vallatraGm</param>
    public void AddVallatraGmBleToList(IDevice device)
    {
        //On fait les test afin d'ajouter directement le Riumgm quand celui st trouvé

        if (!BleDevicesList.Contains(device) && device.Name != favoriteSensor.SerialNumber) //Pour ne pas avoir de doublon
        {
            BleDevicesList.Add(device);
            ListOfDevices.Add(new VallatraGmModel(device.Name, "bluetooth.png"));
        }
        else
        {
            if (Instance.BleDevicesList.Count > 0) //Pas besoin d'éxécuter cette suite si il n'y a pas de sensor dans la liste
            {
                // The loop iterates over a copy, so removing from and adding to BleDevicesList
                // inside it does not break the enumeration.
                foreach (var sensor in Instance.BleDevicesList.ToList())
                {
                    if (sensor.Name == device.Name && device.Rssi < sensor.Rssi)
                    {
                        BleDevicesList.Remove(sensor);
                        BleDevicesList.Add(device);
                    }
                }
            }
            else //S'il n'y a pas de sensor dans la liste, alors on ajoute directement le premier
            {
                // When BleDevicesList is empty, the device is added to both lists even if it is
                // the favourite.
                ListOfDevices.Add(new VallatraGmModel(device.Name, "bluetooth.png"));
                BleDevicesList.Add(device);
            }
            
            BleDevicesList.Add(device);
            IsFavoriteSensorAvailable = true;
        }
    }

    /// <summary>
    /// Ajoute un VallatraStick en USB dans la liste des sensors.
    /// </summary>
    public void AddSensorUsbToList()
    {
        ListOfDevices.Add(new VallatraStickModel("", "usbport.png"));
    }

    #endregion

    #region SensorBlock

    /// <summary>
    /// Indique si le bloc du détecteur connecté est visible
    /// </summary>
    public bool IsVisibleConnectedBlock { 
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Indique si le bloc du détecteur non connecté est visible
    /// </summary>
    public bool IsVisibleNotConnectedBlock
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Met à jour le sensor dans le global session, met à jour les infos de connexion
    /// et reset et lance un nv enregistrement.
    /// </summary>
    public void ConnectToDevices()
    {
        //Affiche les infos de connexion
        IsVisibleNotConnectedBlock = false;
        // The connected block is shown before the session fields are re-notified and the graphs
        // are reset for a new recording.
        IsVisibleConnectedBlock = true;

        //Update les infos de connexion
        UpdateNameAndSerialNumberCommunicationTypeText();
        
        //Redémarre notre enregistrement ( Update des données d'enregistrement)
        GraphsPageViewModel.Instance.InitGraphs();
    }

    /// <summary>
    /// Masque les infos de connexion, vide la liste des détecteurs
    /// et réinitialise la carte du sensor favori.
    /// </summary>
    public void DisconnectToDevices()
    {
        IsVisibleNotConnectedBlock = true;
        IsVisibleConnectedBlock = false;

        // Order matters here. The favourite is reloaded from storage so a newly saved
        // LastConnexion appears, then the flag is cleared before the availability text is
        // recomputed from it.
        ClearList();

        SetFavoriteSensor();
        IsFavoriteSensorAvailable = false;
        SetFavoriteSensorAvailability();
    }

    #region Connexion Block details

    /// <summary>
    /// Retourne le nom du detecteur de la session
    /// </summary>
    public string SensorNameText
    {
        get
        {
            // Null when no sensor is in the session, and the same holds for the two properties
            // below.
            return GlobalSession.Instance.Sensor?.Name;
        }
    }

    /// <summary>
    /// Retourne le numéro de serie du detecteur de la session
    /// </summary>
    public string SerialNumberText
    {
        get
        {
            return GlobalSession.Instance.Sensor?.SerialNumber;
        }
    }
    
    /// <summary>
    /// Retourne le chemin de l'image de la communication du detecteur de la session
    /// </summary>
    public string CommunicationTypeImagePath {
        get
        {
            return GlobalSession.Instance.Sensor?.CommunicationType;
        }
    }
    
    /// <summary>
    /// Met à jour le nom et le numéro de serie du detecteur de la session
    /// </summary>
    public void UpdateNameAndSerialNumberCommunicationTypeText()
    {
        // These three properties read GlobalSession directly instead of going through SetValue, so
        // bindings only refresh when these notifications are raised after the session sensor
        // changes.
        OnPropertyChanged(nameof(SensorNameText));
        OnPropertyChanged(nameof(SerialNumberText));
        OnPropertyChanged(nameof(CommunicationTypeImagePath));
    }

    /// <summary>
    /// Retourne la date de calibration du detecteur de la session
    /// </summary>
    public string CalibrationDateText
    {
        get
        {
            // The cast to object makes this a reference comparison. A calibration date is shown
            // only when the session sensor is the very VallatraStickModel.Instance object,
            // otherwise "-".
            return GlobalSession.Instance.Sensor == null || (object)GlobalSession.Instance.Sensor != VallatraStickModel.Instance
                ? "-"
                : VallatraStickModel.Instance.CalibrationDate;
        }
    }

    /// <summary>
    /// Met à jour la date de calibration du detecteur de la session
    /// </summary>
    public void UpdateCalibrationDateText()
    {
        OnPropertyChanged(nameof(CalibrationDateText));
    }

    
    
    ///<summary>
    /// Propriété liante le texte de la Battery.
    ///</summary>
    public string BatteryText {
        get => GetValue<string>();
        set => SetValue(value);
    }

    ///<summary>
    /// Propriété liant la couleur du texte de la Battery.
    ///</summary>
    public Microsoft.Maui.Graphics.Color BatteryTextColor {
        get => GetValue<Microsoft.Maui.Graphics.Color>();
        set => SetValue(value);
    }
    
    ///<summary>
    /// Propriété liant le chemin de l'image de la Battery.
    ///</summary>
    public string BatteryImagePath {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Set la batterie avec la valeur actuelle de la batterie du senosr.
    /// </summary>
    public void UpdateBattery()
    {
        // The level is shown as is unless it falls into one of the branches below. For example, 55
        // becomes "55 %" with battery_40_60.png, and 105 is clamped to "100 %".
        BatteryText = GlobalSession.Instance.Sensor?.BatteryLevel + " %";

        //Batterie au dessus de 100 - L’appareil affiche "100 %".
        if (GlobalSession.Instance.Sensor!.BatteryLevel >= 100)
        {
            BatteryText = "100 %";
            BatteryImagePath = "battery_80_100.png";
            BatteryTextColor = Color.FromArgb("#13B7BB");
        }
        //Entre 100% et 80%
        else if (GlobalSession.Instance.Sensor.BatteryLevel > 80)
        {
            BatteryImagePath = "battery_80_100.png";
            BatteryTextColor = Color.FromArgb("#13B7BB");
        }
        //Entre 80% et 60%
        else if (GlobalSession.Instance.Sensor.BatteryLevel > 60)
        {
            BatteryImagePath = "battery_60_80.png";
            BatteryTextColor = Color.FromArgb("#13B7BB");
        }
        //Entre 60% et 40%
        else if (GlobalSession.Instance.Sensor.BatteryLevel > 40)
        {
            BatteryImagePath = "battery_40_60.png";
            BatteryTextColor = Color.FromArgb("#477591");
        }
        //Entre 40% et 20%
        else if (GlobalSession.Instance.Sensor.BatteryLevel > 20)
        {
            BatteryImagePath = "battery_20_40.png";
            BatteryTextColor = Color.FromArgb("#f0c247");
        }
        //Entre 20% et 0%
        else if (GlobalSession.Instance.Sensor.BatteryLevel > 0)
        {
            BatteryImagePath = "battery_0_20.png";
            BatteryTextColor = Color.FromArgb("#fc616b");
        }
        //0%
        else
        {
            BatteryText = "0 %";
            BatteryImagePath = "battery_0_20.png";
            BatteryTextColor = Color.FromArgb("#fc616b");
        }
    }

    #endregion

    #endregion
}
