/*
 * Opens the app's SQLite database once and makes sure every table the app uses exists before any
 * data is read or written. Init must run first; until then Database is null. It opens the file at
 * Constants.DatabasePath, creating it if needed, calls sqlite-net's CreateTable for each model
 * type, and only then runs DatabaseInitializer.
 */
using SQLite;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;


namespace VeldeLia.Services
{
    public class DatabaseService
    {

        public static DatabaseService Instance { get; } = new DatabaseService();
        public DatabaseService() {}

        /// <summary>
        /// Stays null until Init runs; Init treats null as "not opened yet".
        /// </summary>
        public SQLiteConnection Database;

        public void Init()
        {
            // Repeated calls return here, so one instance opens the connection and creates the
            // tables only once. Instances made through the public constructor each keep their own
            // connection.
            if (Database != null)
                return;

            Database = new SQLiteConnection(Constants.DatabasePath,
                                              SQLiteOpenFlags.ReadWrite |
                                              SQLiteOpenFlags.Create |
                                              SQLiteOpenFlags.SharedCache);


            // sqlite-net's CreateTable creates a table only when it is missing, so running this on
            // an existing database keeps its rows.
            Database.CreateTable<MeasureSettings>();
            Database.CreateTable<AppSettings>();
            Database.CreateTable<LastConnectedSensor>();

            Database.CreateTable<OpenRadiationAccount>();
            Database.CreateTable<OpenRadiationSerialMeasure>();
            Database.CreateTable<OpenRadiationMeasure>();
            Database.CreateTable<VeldeLiaMeasure>();

            Database.CreateTable<Intervention>();

            Database.CreateTable<DoseRateChartDatas>();
            Database.CreateTable<CountRateChartDatas>();
            Database.CreateTable<GroundIntegratedDoseOpenRadiationChartDatas>();
            Database.CreateTable<FlyIntegratedDoseOpenRadiationChartDatas>();

            // Runs after every CreateTable above, so the initializer can rely on all these tables
            // existing.
            DatabaseInitializer.InitDatabase();
        }
    }
}
