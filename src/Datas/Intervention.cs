using VeldeLia.Sensors.VallatraStick;

using SQLite;

namespace VeldeLia.Datas;

/// <summary>
/// Represents the intervention of the current shift stored in the database.
/// </summary>
public class Intervention
{
    #region Properties -----------------------------------------------

    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }


    public UInt32 ShiftId { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }
    public double Dose { get; set; }

    public string Comment { get; set; }

    public string OperatorName { get; set; }

    public string SensorName { get; set; }

    public string SensorSerialNumber { get; set; }

    #endregion

    #region constructors -------------------------------------------

    /// <summary>
    /// Captures the operator and sensor at creation time. An AppSettings row must already exist
    /// because index 0 is read.
    /// </summary>
    public Intervention(DateTime startdateTime, UInt32 shiftId) {
        StartDate = startdateTime;
        ShiftId = shiftId;

        OperatorName = AppSettings.Select()[0].VallatraWebUsername;
        SensorName = VallatraStickModel.Instance.Name;
        SensorSerialNumber = VallatraStickModel.Instance.SerialNumber;
    }

    /// <summary>
    /// Parameterless constructor used when sqlite-net builds instances from rows.
    /// </summary>
    public Intervention() { }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the current shift intervention that is stored in the database.
    /// </summary>
    /// <returns>List of Intervention</returns>
    public List<Intervention> Select() {

        Services.DatabaseService.Instance.Init();

        var queryResult = Services.DatabaseService.Instance.Database.Table<Intervention>().ToList();
        return queryResult;
    }

    /// <summary>
    /// Inserts a new shiftStart in the database, erases any existing shiftStart in the database.
    /// </summary>
    public void Insert() {

        // At most one intervention is kept. Only the first existing row is deleted before the new
        // one is inserted.
        if (Select().ToList().Count() >= 1) {
            this.Select().ToArray().First().Delete();
        }
        Services.DatabaseService.Instance.Init();
        Services.DatabaseService.Instance.Database.Insert(this);
    }
    #endregion

    #region internal methods -------------------------------------------

    /// <summary>
    /// Delete the instance in DB
    /// </summary>
    internal void Delete() {
        Services.DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
