using VeldeLia.Services;

namespace VeldeLia.Datas.Measures;

/// <summary>
/// Represents a VeldeLia measure (finite, instant or free-time) stored in the database.
/// </summary>
public class VeldeLiaMeasure : Measure
{
    /// <summary>
    /// The start date goes to Measure's constructor.
    /// </summary>
    public VeldeLiaMeasure(DateTime dateTime) : base(dateTime)
    {
    }

    /// <summary>
    /// sqlite-net needs a parameterless constructor to build the rows it reads.
    /// </summary>
    public VeldeLiaMeasure()
    {
    }

    #region Properties -----------------------------------------------

    /// <summary>
    /// Number of counts recorded during the measure.
    /// </summary>
    public double NumberOfCount { get; set; }

    public double Latitude { get; set; }

    public double Longitude { get; set; }

    /// <summary>
    /// Text of the QR code or barcode scanned for the measure.
    /// </summary>
    public string ScanInfo { get; set; }

    /// <summary>
    /// Only the path is kept in the row.
    /// </summary>
    public string PicturePath { get; set; }
    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the VeldeLia measures stored in the database.
    /// </summary>
    /// <returns>List of VeldeLia measures.</returns>
    public List<VeldeLiaMeasure> Select()
    {
        DatabaseService.Instance.Init();
        // Table order, not sorted.
        return DatabaseService.Instance.Database.Table<VeldeLiaMeasure>().ToList();
    }

    /// <summary>
    /// Returns the VeldeLia measure with the given index, or null.
    /// </summary>
    public VeldeLiaMeasure SelectById(int index)
    {
        DatabaseService.Instance.Init();
        // Find returns null when no row has that primary key.
        return DatabaseService.Instance.Database.Find<VeldeLiaMeasure>(index);
    }

    /// <summary>
    /// Inserts the measure in the database (fills Index).
    /// </summary>
    public void Insert()
    {
        DatabaseService.Instance.Init();
        // Insert fills Index, which Update, Delete and SelectById then rely on.
        DatabaseService.Instance.Database.Insert(this);
    }

    /// <summary>
    /// Updates the measure in the database.
    /// </summary>
    public void Update()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Update(this);
    }

    /// <summary>
    /// Deletes the measure from the database.
    /// </summary>
    public void Delete()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Delete(this);
    }
    #endregion
}
