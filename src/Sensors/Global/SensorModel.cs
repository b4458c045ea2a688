/*
 * Declares what every sensor model exposes: its serial number, its communication type, fixed
 * identifiers and a display name, and the measured values that each concrete model stores.
 */
namespace VeldeLia.Sensors.Global;

public abstract class SensorModel
{
    public string SerialNumber { get; set; }
    public string CommunicationType { get; set; }

    public abstract string Vid { get; }
    public abstract string Pid { get; }
    public abstract string Name { get; }


    public abstract ushort BatteryLevel { get; set; }
    public abstract double CountRate { get; set; }
    public abstract double Count { get; set; }
    public abstract double Time { get; set; }
    public abstract double DoseRate { get; set; }
    public abstract double Temperature { get; set; }
}
