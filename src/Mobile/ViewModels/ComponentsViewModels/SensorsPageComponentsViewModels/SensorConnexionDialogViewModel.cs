/*
 * Drives the sensor connection dialog: OpenDialog stores the chosen sensor, refreshes its label
 * and shows the dialog, and ConnectSensor then connects to it and closes the dialog. Only
 * Bluetooth sensors are connected here; after a successful connection, the sensor's name, serial
 * number and connection time are written to the stored last-connected-sensor record.
 */
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Datas;
using VeldeLia.Mobile.Components.SensorsPageComponents.SensorsPagesConnectingComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Services;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.SensorsPageComponentsViewModels
{

    /// <summary>
    /// Classe ViewModel associé à la boîte de dialogue de connexion à un détecteur
    /// </summary>
    public class SensorConnexionDialogViewModel : BaseViewModel
    {
        /// <summary>
        /// Singleton du ViewModel
        /// </summary>
        public static SensorConnexionDialogViewModel Instance { get; } = new SensorConnexionDialogViewModel();

        /// <summary>
        /// Détecteur connecté
        /// </summary>
        public SensorModel SensorClicked
        {
            get => GetValue<SensorModel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Type du détecteur connecté
        /// </summary>
        public string DesignationSensor
        {
            get
            {
                string designationSensor = "";

                if (SensorClicked != null)
                {
                    // CommunicationType holds an icon file name; "usbport.png" picks the USB
                    // suffix and any other value picks the Bluetooth suffix.
                    string typeOfConnection = SensorClicked.CommunicationType == "usbport.png" ?
                        AppRes.SensorConnexionDialog_SensorInformation_InUsb :
                        AppRes.SensorConnexionDialog_SensorInformation_InBluetooth;

                    if (SensorClicked is VallatraGmModel || SensorClicked.CommunicationType == "usbport.png")
                    {
                        designationSensor = SensorClicked.Name + typeOfConnection;
                    }
                    else
                    {
                        // [^5..] keeps the last five characters of the serial number, so
                        // "ABC123456" gives "Name 23456" plus the suffix; a serial shorter than
                        // five characters throws.
                        designationSensor = SensorClicked.Name + ' ' + SensorClicked.SerialNumber[^5..] + typeOfConnection;
                    }
                }

                return designationSensor;
            }
        }

        /// <summary>
        /// Lance la connexion au détecteur
        /// </summary>
        internal async Task ConnectSensor()
        {
            // Sensors of any other communication type fall through with no action.
            if (SensorClicked.CommunicationType == "bluetooth.png")
            {
                // The BLE device is matched by its advertised name against the sensor's serial
                // number; Find returns null when nothing matches.
                IDevice bluetoothSensor = SensorsPageViewModel.Instance.BleDevicesList.Find(x => x.Name == SensorClicked.SerialNumber);
                bool isConnected = await BluetoothService.Instance.ConnectBluetootSensor(bluetoothSensor);
                // The dialog closes whether or not the connection succeeded.
                CloseDialog();

                if (isConnected)
                {
                    // Assumes at least one stored row exists and overwrites the first one.
                    var lastConnectedSensor = new LastConnectedSensor().Select()[0];
                    lastConnectedSensor.Name = SensorClicked.Name;
                    lastConnectedSensor.SerialNumber = SensorClicked.SerialNumber;
                    lastConnectedSensor.LastConnexion = DateTime.Now;
                    lastConnectedSensor.Update();
                }
            }
        }

        /// <summary>
        /// Ouvre la boîte de dialogue
        /// </summary>
        public void OpenDialog(SensorModel sensor)
        {
            SensorClicked = sensor;
            // DesignationSensor is computed from SensorClicked and has no notifying setter, so
            // bound views refresh only through this call.
            OnPropertyChanged(nameof(DesignationSensor));

            SensorConnexionDialog.Instance.IsOpen = true;
            SensorConnexionDialog.Instance.Show(false);
        }

        /// <summary>
        /// Ferme la boîte de dialogue
        /// </summary>
        public void CloseDialog()
        {
            if (SensorConnexionDialog.Instance.IsOpen)
                SensorConnexionDialog.Instance.IsOpen = false;
        }
    }
}
