/*
 * Finds USB serial sensors, opens a port to one of them, and splits the incoming bytes into frames
 * for the deserializer selector. A chunk of at least 12 bytes starting with 0xC1 is decoded as a
 * binary frame. Any other chunk is added as ASCII text to trameEnCours and cut at line separators.
 * ConnectToUsbSensor starts a repeating watchdog timer through VerifyData. DisconnectUsbSensor
 * stops that static timer and clears the session sensor and buffers.
 */
using VeldeLia.Utils;
using VeldeLia.Sensors.Trames.TramesUsb;
using VeldeLia.Sensors.VallatraStick;
using System.IO.Ports;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using System.Text;
using System.Timers;
using Windows.Devices.Enumeration;
using Windows.Devices.SerialCommunication;
using System.Text.RegularExpressions;
using CommunityToolkit.Maui.Alerts;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Services.USB;

public class UsbService : IUsbService
{
    private static UsbService _instance;
    private SerialPort _ComPort;
    /// <summary>
    /// ASCII text not yet sent on as a frame. The watchdog treats an empty buffer as a sign that no
    /// data arrived.
    /// </summary>
    public string trameEnCours = "";
    /// <summary>
    /// Set by the last chunk: true after a binary frame, false after text. When true, the watchdog
    /// does not disconnect for an empty text buffer.
    /// </summary>
    private bool IsVallatraGMUsb = false;
    private byte[] tab;

    static System.Timers.Timer timer;

    public static UsbService Instance => _instance ??= new UsbService();

    #region Connect
    public async void GetUsbSensorFenbetorDetected()
    {
        // Keeps only the serial devices whose id matches both the Vid and the Pid pattern of the
        // stick model. Each device handle is disposed right after its port name is read, and only
        // the name goes to the sensors page.
        DeviceInformationCollection deviceInfoCollection = await DeviceInformation.FindAllAsync(SerialDevice.GetDeviceSelector());

        Regex vidRegex = new Regex(VallatraStickModel.Instance.Vid);
        Regex pidRegex = new Regex(VallatraStickModel.Instance.Pid);

        foreach (var device in deviceInfoCollection)
        {
            if (vidRegex.IsMatch(device.Id) && pidRegex.IsMatch(device.Id))
            {
                SerialDevice serialDevice = await SerialDevice.FromIdAsync(device.Id);
                if (serialDevice == null)
                {
                    continue;
                }
                string portName = serialDevice.PortName;
                serialDevice.Dispose();
                SensorsPageViewModelDesktop.Instance.AddSensorUsbToList(portName);
            }
        }
    }


    public bool GetConnectUsbDevice()
    {
        return false;
    }

    public bool ConnectToUsbSensor(string portName)
    {
        try
        {
            _ComPort = new SerialPort();
            _ComPort.DataReceived += _ComPort_DataReceived;

            _ComPort.PortName = portName;
            // Port settings: 115200 baud, 8 data bits, no parity, one stop bit.
            _ComPort.BaudRate = 115200;
            _ComPort.DataBits = 8;
            _ComPort.Parity = Parity.None;
            _ComPort.StopBits = StopBits.One;


            _ComPort.Open();


            // Starts the watchdog. Its interval depends on IsVallatraGMUsb at this moment, which
            // DisconnectUsbSensor leaves false, so a fresh connection checks every 2000 ms.
            VerifyData();
            return true;
        }
        catch (Exception ex)
        {
            // Gérer les erreurs de connexion
            Console.WriteLine("Erreur durant la connexion" + ex);
            return false;
        }
    }
    #endregion
    #region collect data

    /// <summary>
    /// Raised on a serial-port thread. It reads every byte available right now as one chunk.
    /// </summary>
    private void _ComPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        SerialPort _port = (SerialPort)sender;
        int bytes = _port.BytesToRead;
        byte[] buffer = new byte[bytes];
        _port.Read(buffer, 0, bytes);
        // Only the first 12 bytes of a binary chunk are decoded; any bytes after them are dropped.
        if (buffer.Length >= 12 && buffer[0] == 0xC1)
        {
            IsVallatraGMUsb = true;
            tab = buffer.Take(12).ToArray();
            TrameUsbDeserializerSelector.Instance.DeserializeVallatraGmUsbTrame(tab);
        }
        else
        {
            string data = Encoding.ASCII.GetString(buffer);
            trameEnCours += data;
            CollectDatas();
            IsVallatraGMUsb = false;
        }
    }

    /// <summary>
    /// Collects the positions of every \r and \n into one sorted list. The text between the first
    /// two separators is sent on as a frame, and the buffer keeps everything from the second
    /// separator onward. This repeats until fewer than two separators remain. For "\r\nA,B\r\n" the
    /// frames are "\r", "\nA,B" and "\r", and "\n" is left in the buffer.
    /// </summary>
    public void CollectDatas()
    {
        List<int> indexes = new List<int>();

        foreach (int index in AllIndexesOf(trameEnCours, "\r"))
        {
            indexes.Add(index);
        }

        foreach (int index in AllIndexesOf(trameEnCours, "\n"))
        {
            indexes.Add(index);
        }

        indexes.Sort();

        if (indexes.Count > 1)
        {
            string trame = trameEnCours.Substring(indexes[0], indexes[1] - indexes[0]);
            trameEnCours = trameEnCours.Substring(indexes[1]);
            TrameUsbDeserializerSelector.Instance.DeserializeUsbTrame(trame);
            CollectDatas();
        }
    }




    /// <summary>
    /// Returns the start positions of non-overlapping matches, in order. A null or empty search
    /// value throws ArgumentException.
    /// </summary>
    public List<int> AllIndexesOf(string str, string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            throw new ArgumentException("the string to find may not be empty", "value");
        }

        List<int> indexes = new List<int>();

        int index = 0;
        while (true)
        {
            index = str.IndexOf(value, index);
            if (index == -1)
            {
                return indexes;
            }

            indexes.Add(index);
            index += value.Length;
        }
    }

    #endregion


    #region Disconnect

    /// <summary>
    /// Closes and drops the port, stops the watchdog, and clears the session sensor, the text
    /// buffer and the binary flag, so the next connection starts from an empty state.
    /// </summary>
    public async void DisconnectUsbSensor()
    {
        if (_ComPort != null)
        {
            _ComPort.Close();
            _ComPort.Dispose();
            _ComPort = null;
        }

        //Stop verify mode
        timer.Stop();
        timer.Close();

        GlobalSession.Instance.Sensor = null;

        trameEnCours = "";

        IsVallatraGMUsb = false;


    }
    #endregion

    #region Verify mode


    public void VerifyData()
    {
        // Each call creates a new timer that fires repeatedly (AutoReset) at the chosen interval.
        timer = new System.Timers.Timer();
        timer.Interval = IsVallatraGMUsb == false ? 2000 : 4000;
        timer.Elapsed += Timer_Elapsed;
        timer.AutoReset = true;
        timer.Enabled = true;


    }

    private async void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {

        // Because && binds tighter than ||, this disconnects when the port exists but is closed,
        // or when the text buffer is empty and the last chunk was not binary. CollectDatas keeps
        // the text from the last separator onward, so once any text has arrived the buffer stays
        // non-empty until a disconnect.
        if (_ComPort != null && !_ComPort.IsOpen || trameEnCours == "" && IsVallatraGMUsb == false)
        {
            timer.Stop();
            timer.Close();
            // The timer is stopped before the disconnect is awaited, so the toast about missing
            // data is shown only once.
            await GlobalSession.Instance.Disconnect();

            var toast = Toast.Make(AppRes.SensorPageDesktop_Toast_NoDataVerifyMode, textSize: 14);
            await toast.Show();

        }
    }

    #endregion
}
