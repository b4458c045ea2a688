using VeldeLia.Services;

namespace VeldeLia.Datas.Measures;

/// <summary>
/// Represents a series of OpenRadiation sub-measures (ground, or Cosmic On Air in a plane) stored in the database.
/// Its sub-measures are <see cref="OpenRadiationMeasure"/> rows pointing at its Index.
/// </summary>
public class OpenRadiationSerialMeasure : Measure
{
    #region Properties -----------------------------------------------

    /// <summary>
    /// True for a measure made in a plane (Cosmic On Air), false for a ground measure.
    /// </summary>
    public bool IsCosmicOnAirMeasure { get; set; }

    /// <summary>
    /// Flight details, for series where IsCosmicOnAirMeasure is true.
    /// </summary>
    public string FlightNumber { get; set; }

    public string DepartureAirport { get; set; }

    public string ArrivalAirport { get; set; }

    public bool ThunderstormDuringFlight { get; set; }

    /// <summary>
    /// "countryside", "city", "inside" or "ontheroad".
    /// </summary>
    public string MeasureEnvironment { get; set; }

    public bool IsRainingDuringMeasurement { get; set; }

    /// <summary>
    /// 0 on the ground, 1 at one metre.
    /// </summary>
    public int MeasurementHeight { get; set; }

    /// <summary>
    /// Tags separated by ';'.
    /// </summary>
    public string ListOfTags { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the OpenRadiation series stored in the database.
    /// </summary>
    /// <returns>List of OpenRadiation series.</returns>
    public List<OpenRadiationSerialMeasure> Select()
    {
        DatabaseService.Instance.Init();
        // Ground series and flights together, in table order, not sorted.
        return DatabaseService.Instance.Database.Table<OpenRadiationSerialMeasure>().ToList();
    }

    /// <summary>
    /// Inserts the series in the database (fills Index).
    /// </summary>
    public void Insert()
    {
        DatabaseService.Instance.Init();
        // The series must be inserted before its sub-measures, since they store the Index this
        // fills.
        DatabaseService.Instance.Database.Insert(this);
    }

    /// <summary>
    /// Updates the series in the database.
    /// </summary>
    public void Update()
    {
        DatabaseService.Instance.Init();
        // Update finds the row by its primary key, so the series must have been inserted first.
        DatabaseService.Instance.Database.Update(this);
    }

    /// <summary>
    /// Deletes the series from the database (its sub-measures are deleted by the caller).
    /// </summary>
    public void Delete()
    {
        DatabaseService.Instance.Init();
        // Until the caller deletes them, the sub-measure rows point at an Index that no longer
        // exists.
        DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
