namespace VeldeLia.Datas;

using VeldeLia.Services;
using SQLite;

/// <summary>
/// Represents the last connected sensor stored in the database.
/// </summary>
public class LastConnectedSensor
{
    #region Properties -----------------------------------------------

    /// <summary>
    /// Not auto-incremented. The seeded row uses Index 0, and Update finds rows by this key.
    /// </summary>
    [PrimaryKey]
    public int Index { get; set; }

    public string Name { get; set; }

    public string SerialNumber { get; set; }

    public DateTime LastConnexion { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the the last sensor that are stored in the database.
    /// </summary>
    /// <returns>List of Last Sensor</returns>
    public List<LastConnectedSensor> Select() {
        DatabaseService.Instance.Init();

        var queryResult = DatabaseService.Instance.Database.Table<LastConnectedSensor>().ToList();
        return queryResult;
    }

    /// <summary>
    /// Inserts a new last sensor in the database.
    /// </summary>
    public void Insert() {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }
    #endregion

    #region internal methods -------------------------------------------

    /// <summary>
    /// Updates the last sensor in the database.
    /// </summary>
    internal void Update() {
        // Update matches on Index. If no row has that key, nothing is written.
        DatabaseService.Instance.Database.Update(this);
    }
    #endregion
}
