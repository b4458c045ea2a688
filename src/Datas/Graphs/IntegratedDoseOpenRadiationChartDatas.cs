using VeldeLia.Datas.Measures;
using VeldeLia.Services;
using SQLite;

namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A month of the OpenRadiation integrated dose graph stored in the database: the dose (µSv) of the series saved in that month.
/// The ground series and the flights have their own tables (<see cref="GroundIntegratedDoseOpenRadiationChartDatas"/>,
/// <see cref="FlyIntegratedDoseOpenRadiationChartDatas"/>).
/// </summary>
public abstract class IntegratedDoseOpenRadiationChartDatas<T> where T : IntegratedDoseOpenRadiationChartDatas<T>, new()
{
    #region Properties -----------------------------------------------

    /// <summary>
    /// SQLite fills Index on Insert. Update and Delete find the row by it.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }

    /// <summary>
    /// First day of the month.
    /// </summary>
    public DateTime Month { get; set; }

    /// <summary>
    /// µSv.
    /// </summary>
    public double DoseValue { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the months of the graph, oldest first.
    /// </summary>
    public List<T> Select()
    {
        // Init is called before the table is read, so Select works as the first database call of a
        // run.
        DatabaseService.Instance.Init();
        return DatabaseService.Instance.Database.Table<T>().OrderBy(month => month.Month).ToList();
    }

    /// <summary>
    /// Adds the integrated dose of a series to the row of the month it started in (the row is created for a new month).
    /// </summary>
    public void SaveDose(OpenRadiationSerialMeasure measure)
    {
        // Rows are keyed by the first day of the month. A series started on the 17th is added to
        // the row dated the 1st of that month.
        var month = new DateTime(measure.StartDate.Year, measure.StartDate.Month, 1);
        // Select already ran Init, so Database is ready for the Insert or Update below.
        T row = Select().FirstOrDefault(saved => saved.Month == month);

        // The first series of a month creates the row. Later series add to it, so a month holds
        // the sum of its series.
        if (row == null)
        {
            DatabaseService.Instance.Database.Insert(new T { Month = month, DoseValue = measure.CumulativeDose });
        }
        else
        {
            // A series that runs into the next month counts whole in the month it started.
            row.DoseValue += measure.CumulativeDose;
            DatabaseService.Instance.Database.Update(row);
        }
    }

    /// <summary>
    /// Deletes the month from the database.
    /// </summary>
    public void Delete()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
