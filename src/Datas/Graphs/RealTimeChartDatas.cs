using VeldeLia.Services;
using SQLite;

namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A point of a real-time graph stored in the database: a sensor value and when it was received.
/// Each graph has its own table (<see cref="DoseRateChartDatas"/>, <see cref="CountRateChartDatas"/>).
/// </summary>
public abstract class RealTimeChartDatas<T> where T : RealTimeChartDatas<T>, new()
{
    #region Properties -----------------------------------------------

    /// <summary>
    /// SQLite fills Index on Insert. Delete finds the row by it.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }

    /// <summary>
    /// Select orders by this value, so points come back in time order whatever order they were
    /// inserted in.
    /// </summary>
    public DateTime Date { get; set; }

    public double DataValue { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the points of the graph, oldest first.
    /// </summary>
    public List<T> Select()
    {
        DatabaseService.Instance.Init();
        return DatabaseService.Instance.Database.Table<T>().OrderBy(point => point.Date).ToList();
    }

    /// <summary>
    /// Inserts the point in the database (fills Index).
    /// </summary>
    public void Insert()
    {
        // Init runs before each access, so any method can be the first database call.
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }

    /// <summary>
    /// Deletes the point from the database.
    /// </summary>
    public void Delete()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
