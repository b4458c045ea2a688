/*
 * Backs the connection dialog for the sensor the user tapped. OpenDialog must run first: it stores
 * SensorClicked, refreshes the computed DesignationSensor and shows SensorConnexionDialog.
 * ConnectSensor then reads SensorClicked. It finds the matching BLE device in
 * SensorsPageViewModel.BleDevicesList, connects through BluetoothService and closes the dialog. On
 * success it overwrites the stored last connected sensor, which the sensors page shows as its
 * favorite card.
 */
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services;
using VeldeLia.Datas;
using AppRes = VeldeLia.Resources.Strings.AppRes;
using Plugin.BLE.Abstractions.Contracts;

namespace VeldeLia.Mobile.ViewModels.SensorsViewModels.SensorsComponentsViewModels
{
    public class SensorConnexionDialogViewModel : BaseViewModel
    {
        public static SensorConnexionDialogViewModel Instance { get; } = new SensorConnexionDialogViewModel();

        public SensorModel SensorClicked { get => GetValue<SensorModel>(); set => SetValue(value); }
        public string DesignationSensor
        {
            get 
            {
                string designationSensor = "";
                if (SensorClicked != null)
                {
                    // CommunicationType holds an icon file name, and "usbport.png" is what marks a
                    // USB sensor.
                    string communicationType = SensorClicked.CommunicationType == "usbport.png" ? 
                        AppRes.SensorConnexionDialog_SensorInformation_InUsb : 
                        AppRes.SensorConnexionDialog_SensorInformation_InBluetooth;

                    // GM models and USB sensors show only their name. Others append the last five
                    // characters of the serial, so the serial needs at least five characters. For
                    // example, "ABC123456" gives "Name 23456" followed by the Bluetooth suffix.
                    designationSensor = SensorClicked is VallatraGmModel || SensorClicked.CommunicationType == "usbport.png" ? 
                        SensorClicked.Name + communicationType :
                        SensorClicked.Name + " " + SensorClicked.SerialNumber.Substring(SensorClicked.SerialNumber.Length - 5) + communicationType;
                }
                return designationSensor;
            }
        }
           

        internal async Task ConnectSensor()
        {
            // Only Bluetooth sensors are handled, and any other CommunicationType leaves the
            // dialog open.
            if (SensorClicked.CommunicationType == "bluetooth.png")
            {
                // Matches the first device whose advertised name equals the sensor's serial
                // number, which is the key the sensors page lists devices by.
                IDevice device = SensorsPageViewModel.Instance.BleDevicesList.Find(x => x.Name == SensorClicked.SerialNumber);
                var IsConnected = await BluetoothService.Instance.ConnectBluetootSensor(device);
                // The dialog closes whether or not the connection succeeded.
                CloseDialog();
                // Overwrites the single stored LastConnectedSensor row, taken as the first Select
                // result, with name, serial and timestamp. GM connections are left out.
                if (IsConnected && SensorClicked.Name != VallatraGmModel.Instance.Name)
                {
                    LastConnectedSensor lastConnectedSensor = new LastConnectedSensor().Select()[0];
                    lastConnectedSensor.Name = SensorClicked.Name;
                    lastConnectedSensor.SerialNumber = SensorClicked.SerialNumber;
                    lastConnectedSensor.LastConnexion = DateTime.Now;
                    lastConnectedSensor.Update();
                }
            }
        }

        public void OpenDialog(SensorModel sensor)
        {
            SensorClicked = sensor;
            // Raised by hand because DesignationSensor is computed from SensorClicked.
            OnPropertyChanged("DesignationSensor");
            SensorConnexionDialog.Instance.IsOpen = true;
            SensorConnexionDialog.Instance.Show(false);
        }

        public void CloseDialog()
        {
            // Only clears IsOpen.
            if (SensorConnexionDialog.Instance.IsOpen)
            {
                SensorConnexionDialog.Instance.IsOpen = false;
            }
        }
    }

}
