using System.Collections.ObjectModel;
using VeldeLia.Services;
using SQLite;

namespace VeldeLia.Datas.Measures;

/// <summary>
/// Represents the measure settings stored in the database (a single row, Index 0).
/// </summary>
public class MeasureSettings
{
    #region Properties -----------------------------------------------

    /// <summary>
    /// Not auto-increment. The single row uses Index 0, and Update finds it by this key.
    /// </summary>
    [PrimaryKey]
    public int Index { get; set; }

    /// <summary>
    /// Stored as the enum's int value, so reordering MeasureType changes how saved settings read
    /// back.
    /// </summary>
    public MeasureType MeasureType { get; set; }

    /// <summary>
    /// Duration of a finite measure, in seconds.
    /// </summary>
    public int MeasureTime { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// Duration of one OpenRadiation sub-measure, in minutes.
    /// </summary>
    public int OpenRadiationMeasureTime { get; set; }

    /// <summary>
    /// Number of counts that ends one OpenRadiation sub-measure.
    /// </summary>
    public int OpenRadiationMeasureCounts { get; set; }

    /// <summary>
    /// Maximum duration of an OpenRadiation series, in hours.
    /// </summary>
    public int OpenRadiationMeasureSerieMaxDuration { get; set; }

    public bool IsOpenRadiationMeasureInTime { get; set; }

    public double LastLatitude { get; set; }

    public double LastLongitude { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the measure settings stored in the database.
    /// </summary>
    /// <returns>The measure settings rows.</returns>
    public ObservableCollection<MeasureSettings> Select()
    {
        DatabaseService.Instance.Init();
        // A new collection is built on every call, so editing it does not change the database.
        return new ObservableCollection<MeasureSettings>(DatabaseService.Instance.Database.Table<MeasureSettings>().ToList());
    }

    /// <summary>
    /// Returns the only measure settings row.
    /// </summary>
    public MeasureSettings SelectFirst()
    {
        // Throws when the table is empty, so the row must be inserted before the first read.
        return Select()[0];
    }

    /// <summary>
    /// Inserts the measure settings in the database.
    /// </summary>
    public void Insert()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }

    /// <summary>
    /// Updates the measure settings row that has the same Index.
    /// </summary>
    public void Update()
    {
        DatabaseService.Instance.Init();
        // Update matches by primary key. If no row has this Index, nothing is written.
        DatabaseService.Instance.Database.Update(this);
    }
    #endregion
}
