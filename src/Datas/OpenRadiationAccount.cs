using VeldeLia.Services;
using SQLite;

namespace VeldeLia.Datas;

/// <summary>
/// Represents the open radiation account.
/// </summary>
public class OpenRadiationAccount
{
    #region property

    [PrimaryKey, AutoIncrement]
    public int Index { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public bool IsOpenRadiationMeasurementEnable { get; set; }

    public bool IsConnected { get; set; }
    public bool IsAutomaticSendEnable { get; set; }

    #endregion


    #region public methods

    /// <summary>
    /// Selects a list of OpenRadiationAccount objects from the database.
    /// </summary>
    /// <returns>A list of OpenRadiationAccount objects.</returns>
    public List<OpenRadiationAccount> Select()
    {
        DatabaseService.Instance.Init();
        var queryResult = DatabaseService.Instance.Database.Table<OpenRadiationAccount>().ToList();
        return queryResult;
    }

    /// <summary>
    /// select the only open radiation account.
    /// </summary>
    public OpenRadiationAccount SelectFirst()
    {
        DatabaseService.Instance.Init();
        List<OpenRadiationAccount> openRadiationSettings = DatabaseService.Instance.Database.Table<OpenRadiationAccount>().ToList();

        return openRadiationSettings[0];
    }

    /// <summary>
    /// Inserts the OpenRadiationAccount into the database.
    /// </summary>
    public void Insert()
    {
        DatabaseService.Instance.Init();
        DatabaseService.Instance.Database.Insert(this);
    }
    #endregion

    #region methods

    /// <summary>
    /// Deletes the OpenRadiationAccount from the database.
    /// </summary>
    internal void Delete()
    {
        // Delete matches the row by Index, so the instance must carry an existing row's key.
        DatabaseService.Instance.Database.Delete(this);
    }

    /// <summary>
    /// Updates the OpenRadiationAccount in the database.
    /// </summary>
    internal void Update()
    {
        // Update also matches by Index. An instance never read from or inserted into the table
        // updates nothing.
        DatabaseService.Instance.Database.Update(this);
    }
    #endregion
}
