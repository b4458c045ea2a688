/*
 * Holds the sensor chosen for connection and drives its dialog. OpenDialog stores the sensor,
 * raises a change for DesignationSensor so its text is rebuilt, and opens
 * ConnexionDialogDesktop.Instance. ConnectSensor hands the stored sensor to
 * SensorsPageViewModelDesktop.Instance.ConnectToSensor and then closes the dialog.
 */
using VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.Global;

namespace VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.SensorsComponentsViewModelsDesktop;

public class ConnexionDialogViewModelDesktop : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    public static ConnexionDialogViewModelDesktop Instance { get; } = new ConnexionDialogViewModelDesktop();
    
    public SensorModel SensorClicked 
    {
        get => GetValue<SensorModel>();
        set => SetValue(value);
    }
    
    public string DesignationSensor
    {
        get
        {
            var designationSensor = "";
            // The text is empty until OpenDialog has stored a sensor.
            if (SensorClicked is null) return designationSensor;
            // The transport is told by the icon file name: only "usbport.png" reads as USB, and
            // any other value reads as Bluetooth. For example, a sensor named Stick with serial
            // 123 on USB gives "Stick (123) " followed by the USB text.
            var connectMode = SensorClicked.CommunicationType == "usbport.png" ? 
                AppRes.SensorConnexionDialog_SensorInformation_InUsb : 
                AppRes.SensorConnexionDialog_SensorInformation_InBluetooth;
            designationSensor = $"{SensorClicked.Name} ({SensorClicked.SerialNumber}) {connectMode}";
            return designationSensor;
        }
    }
    
    internal void ConnectSensor()
    {
        PagesViewModelsDesktop.SensorsPageViewModelDesktop.Instance.ConnectToSensor(SensorClicked);
        CloseDialog();
    }
    
     public void OpenDialog(SensorModel sensor)
    {
        SensorClicked = sensor;
        // DesignationSensor is computed and has no setter, so its change is raised by hand once
        // SensorClicked is set.
        OnPropertyChanged(nameof(DesignationSensor));
        ConnexionDialogDesktop.Instance.IsOpen = true;
        ConnexionDialogDesktop.Instance.Show();
    }
    
    public void CloseDialog()
    {
        if(ConnexionDialogDesktop.Instance.IsOpen)
            ConnexionDialogDesktop.Instance.IsOpen = false;
    }
}
