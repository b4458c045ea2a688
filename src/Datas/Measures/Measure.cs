/*
 * Holds one stored measurement: sensor identity, start date, duration, averaged count and dose
 * rates, cumulative dose and a sent flag. The two Ignore properties live only in memory and are
 * not table columns.
 */
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services;
using Newtonsoft.Json;
using SQLite;
using System;

namespace VeldeLia.Datas.Measures;

public class Measure
{
    /// <summary>
    /// SQLite assigns Index on insert because it is AutoIncrement.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }

    public string Title { get; set; }

    public string SensorName { get; set; }

    public string SerialNumber { get; set; }

    public DateTime StartDate { get; set; }
    public int Duration { get; set; }
    public double AverageCountRate { get; set; }
    public double AverageDoseRate { get; set; }
    public double CumulativeDose { get; set; }

    public double DoseBarProgress { get; set; }
    public string ColorCumulativeDose { get; set; }

    public string Comment { get; set; }

    public bool IsSend { get; set; }

    [Ignore]
    public double SelectionIconOpacity { get; set; }

    [Ignore]
    public string MeasureTypeIcon { get; set; }

    public Measure(DateTime dateTime)
    {
        StartDate = dateTime;
    }

    public Measure()
    {

    }
}
