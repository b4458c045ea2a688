using VeldeLia.Services;
using SQLite;

namespace VeldeLia.Datas.Measures;

/// <summary>
/// Represents one OpenRadiation sub-measure of a series (<see cref="OpenRadiationSerialMeasure"/>) stored in the database.
/// </summary>
public class OpenRadiationMeasure
{
    /// <summary>
    /// Sets only the start date. Every other value keeps its default until it is assigned.
    /// </summary>
    public OpenRadiationMeasure(DateTime dateTime)
    {
        StartDate = dateTime;
    }

    /// <summary>
    /// sqlite-net needs a parameterless constructor to build the rows it reads.
    /// </summary>
    public OpenRadiationMeasure()
    {
    }

    #region Properties -----------------------------------------------

    /// <summary>
    /// SQLite fills Index on Insert. Delete finds the row by it.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }

    /// <summary>
    /// Index of the series the sub-measure belongs to.
    /// </summary>
    public int OpenRadiationSerialMeasureIndex { get; set; }

    /// <summary>
    /// SelectBySerialMeasureId sorts on this, so the sub-measures of a series come back in time
    /// order.
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// Duration in seconds.
    /// </summary>
    public int Duration { get; set; }

    /// <summary>
    /// Counts per second.
    /// </summary>
    public double AverageCountRate { get; set; }

    /// <summary>
    /// µSv/h.
    /// </summary>
    public double AverageDoseRate { get; set; }

    /// <summary>
    /// µSv.
    /// </summary>
    public double CumulativeDose { get; set; }

    /// <summary>
    /// °C.
    /// </summary>
    public double AverageTemperature { get; set; }

    public double NumberOfCount { get; set; }

    public double Latitude { get; set; }

    public double Longitude { get; set; }

    public double Altitude { get; set; }

    /// <summary>
    /// Report id sent to OpenRadiation (reportUuid).
    /// </summary>
    public string Uuid { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the sub-measures of a series, oldest first.
    /// </summary>
    /// <param name="serialMeasureIndex">Index of the series.</param>
    public List<OpenRadiationMeasure> SelectBySerialMeasureId(int serialMeasureIndex)
    {
        DatabaseService.Instance.Init();
        // Rows are matched on the series Index, so a sub-measure can only be found once its series
        // was inserted and OpenRadiationSerialMeasureIndex set.
        return DatabaseService.Instance.Database.Table<OpenRadiationMeasure>()
            .Where(measure => measure.OpenRadiationSerialMeasureIndex == serialMeasureIndex)
            .OrderBy(measure => measure.StartDate)
            .ToList();
    }

    /// <summary>
    /// Inserts the sub-measure in the database (fills Index).
    /// </summary>
    public void Insert()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }

    /// <summary>
    /// Deletes the sub-measure from the database.
    /// </summary>
    public void Delete()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
