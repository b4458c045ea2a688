using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Services;

namespace VeldeLia.Datas;

/// <summary>
/// Represents the application settings stored in the database.
/// </summary>
public class AppSettings
{
    /// <summary>
    /// Defaults for a freshly created settings row; properties not set here keep their type
    /// defaults, false or null.
    /// </summary>
    public AppSettings() {
        IsAlredyOpen = true;
        IsSharedDatasVallatraWeb = false;
        BackgroundNoise = 0.0;
        IsActivateModePersonalDosimetryWorker = false;
    }

    #region Properties -----------------------------------------------

    /// <summary>
    /// Index is not auto-incremented, so every new instance has key 0 and a second Insert with the
    /// same key fails the primary key constraint.
    /// </summary>
    [PrimaryKey]
    public int Index { get; set; }

    public bool IsAlredyOpen { get; set; }

    public bool IsSharedDatasVallatraWeb { get; set; }

    public double BackgroundNoise { get; set; }

    public string VallatraWebUsername { get; set; }
    public string VallatraWebServerValue { get; set; }

    public string VallatraWebCookie { get; set; }

    public bool IsAuthorizeRadiameterSendDatas { get; set; }

    public bool IsActivateRadiameterSendDatas { get; set; }

    public bool IsAuthorizePersonalDosimetryWorker { get; set; }

    public bool IsActivateModePersonalDosimetryWorker { get; set; }

    #endregion

    #region public methods ------------------------------------------------

    /// <summary>
    /// Returns the the application settings.
    /// </summary>
    /// <returns>List of AppSettings</returns>
    public static List<AppSettings> Select() {

        // Ensures the database is initialized before the table is read.
        DatabaseService.Instance.Init();

        var queryResult = DatabaseService.Instance.Database.Table<AppSettings>().ToList();
        return queryResult;
    }

    /// <summary>
    /// Inserts a new application settings in the database.
    /// </summary>
    public void Insert() {

        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }
    #endregion

    #region internal methods -------------------------------------------

    /// <summary>
    /// Updates the application settings in the database.
    /// </summary>
    internal void Update() {
        // Update matches the row by Index, so the instance must carry the key of an existing row.
        DatabaseService.Instance.Database.Update(this);
    }

    #endregion
}
