/*
 * Holds the graph series the page binds to and the flags that pick which graph or "no data"
 * message shows. The sensor's dose-rate and count-rate points are written to their tables as they
 * arrive and reloaded when the page opens. OpenRadiation sub-measures are added only to a list in
 * memory. Each visibility flag is recomputed from the list counts and, for the real-time and
 * series graphs, from the stored measure type, so every Add or Init method ends by calling the
 * matching Set...Visibility methods.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;

namespace VeldeLia.Mobile.ViewModels.GraphsViewModels
{
    /// <summary>
    /// Graphs page: real-time dose rate and count rate of the connected sensor, dose rate of the running OpenRadiation series,
    /// and monthly integrated dose of the saved OpenRadiation series.
    /// </summary>
    public class GraphsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared instance; the desktop subclass hides it with its own, so the two UIs keep
        /// separate lists.
        /// </summary>
        public static GraphsPageViewModel Instance { get; } = new GraphsPageViewModel();

        /// <summary>
        /// Starts with empty lists so the visibility methods can read Count before InitDataToShow
        /// has loaded anything.
        /// </summary>
        public GraphsPageViewModel()
        {
            DoseRateList = new ObservableCollection<DoseRateChartDatas>();
            CountRateList = new ObservableCollection<CountRateChartDatas>();
            OpenRadiationDoseRateList = new ObservableCollection<OpenRadiationMeasure>();
            ProfessionalOpenRadiationMonthDoseListe = new ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>();
            OtherOpenRadiationMonthDoseListe = new ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>();
        }

        #region Lists

        public ObservableCollection<DoseRateChartDatas> DoseRateList { get => GetValue<ObservableCollection<DoseRateChartDatas>>(); set => SetValue(value); }
        public ObservableCollection<CountRateChartDatas> CountRateList { get => GetValue<ObservableCollection<CountRateChartDatas>>(); set => SetValue(value); }
        public ObservableCollection<OpenRadiationMeasure> OpenRadiationDoseRateList { get => GetValue<ObservableCollection<OpenRadiationMeasure>>(); set => SetValue(value); }
        public ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas> ProfessionalOpenRadiationMonthDoseListe { get => GetValue<ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>>(); set => SetValue(value); }
        public ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas> OtherOpenRadiationMonthDoseListe { get => GetValue<ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>>(); set => SetValue(value); }

        #endregion

        #region Visibility

        /// <summary>
        /// Each flag is written only by its Set...Visibility method below, never by the list
        /// setters.
        /// </summary>
        public bool IsVisibleNoDataGraphMessage { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleGraphDoseRate { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleGraphCountRate { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleNoDataOpenRadiationDoesRateGraphMessage { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleOpenRadiationDoseRateGraph { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleGraphIntegratedDose { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// The sensor feeds the real-time graphs, except when the OpenRadiation measure is enabled: then its series graph is shown instead
        /// (and its "no data" message asks to connect a sensor or to disable the OpenRadiation measure).
        /// </summary>
        private static bool IsOpenRadiationMeasure => new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE;

        /// <summary>
        /// Shown only when the OpenRadiation measure is off and both real-time lists are empty; one
        /// point in either list hides it.
        /// </summary>
        public void SetNoDataGraphMessageVisibility() => IsVisibleNoDataGraphMessage = !IsOpenRadiationMeasure && DoseRateList.Count == 0 && CountRateList.Count == 0;

        public void SetRealTimeDoseRateGraphVisibility() => IsVisibleGraphDoseRate = !IsOpenRadiationMeasure && DoseRateList.Count > 0;

        public void SetRealTimeCountRateGraphVisibility() => IsVisibleGraphCountRate = !IsOpenRadiationMeasure && CountRateList.Count > 0;

        /// <summary>
        /// The two flags never both hold: with the OpenRadiation measure on, exactly one is true,
        /// and with it off, both are false.
        /// </summary>
        public void SetOpenRadiationDoseRateGraphVisibility()
        {
            IsVisibleOpenRadiationDoseRateGraph = IsOpenRadiationMeasure && OpenRadiationDoseRateList.Count > 0;
            IsVisibleNoDataOpenRadiationDoesRateGraphMessage = IsOpenRadiationMeasure && OpenRadiationDoseRateList.Count == 0;
        }

        /// <summary>
        /// Independent of the measure type: saved months of either the ground or the flight series
        /// show the graph.
        /// </summary>
        public void SetIntegratedDoseGraphVisibility() =>
            IsVisibleGraphIntegratedDose = ProfessionalOpenRadiationMonthDoseListe.Count > 0 || OtherOpenRadiationMonthDoseListe.Count > 0;

        #endregion

        #region Datas

        /// <summary>
        /// Loads the stored graphs when the page opens.
        /// </summary>
        public void InitDataToShow()
        {
            // Each list is replaced by a new collection filled from its table, oldest first. Only
            // the integrated-dose flag is recomputed here.
            DoseRateList = new ObservableCollection<DoseRateChartDatas>(new DoseRateChartDatas().Select());
            CountRateList = new ObservableCollection<CountRateChartDatas>(new CountRateChartDatas().Select());
            ProfessionalOpenRadiationMonthDoseListe = new ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas>(new GroundIntegratedDoseOpenRadiationChartDatas().Select());
            OtherOpenRadiationMonthDoseListe = new ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas>(new FlyIntegratedDoseOpenRadiationChartDatas().Select());
            SetIntegratedDoseGraphVisibility();
        }

        /// <summary>
        /// Starts new real-time graphs for the sensor just connected: the previous points are deleted.
        /// </summary>
        public void InitGraphs()
        {
            // Deletes row by row from the stored table; this clears saved points, not only the
            // in-memory list.
            foreach (var point in new DoseRateChartDatas().Select())
                point.Delete();
            foreach (var point in new CountRateChartDatas().Select())
                point.Delete();
            DoseRateList = new ObservableCollection<DoseRateChartDatas>();
            CountRateList = new ObservableCollection<CountRateChartDatas>();
            // With both lists now empty, both graphs hide and the "no data" message shows unless
            // the OpenRadiation measure is on.
            SetRealTimeDoseRateGraphVisibility();
            SetRealTimeCountRateGraphVisibility();
            SetNoDataGraphMessageVisibility();
        }

        /// <summary>
        /// Starts the dose-rate graph of a new OpenRadiation series.
        /// </summary>
        public void InitOpenRadiationDoseRateChart()
        {
            // Nothing is deleted from the database here; only the in-memory series list is
            // cleared.
            OpenRadiationDoseRateList = new ObservableCollection<OpenRadiationMeasure>();
            SetOpenRadiationDoseRateGraphVisibility();
        }

        public void AddDataToDoseRateList(double doseRate)
        {
            // Stamped with the local time of arrival, which Select later uses to order the points.
            var point = new DoseRateChartDatas { Date = DateTime.Now, DataValue = doseRate };
            // Inserted before being listed, so the point in the list carries the Index the
            // database gave it.
            point.Insert();
            DoseRateList.Add(point);
            // Example: with the OpenRadiation measure off, a first dose rate of 0.12 gives a count
            // of 1, which shows the dose-rate graph and hides the message, even if no count-rate
            // point has come yet.
            SetRealTimeDoseRateGraphVisibility();
            SetNoDataGraphMessageVisibility();
        }

        public void AddDataToCountRateList(double countRate)
        {
            var point = new CountRateChartDatas { Date = DateTime.Now, DataValue = countRate };
            point.Insert();
            CountRateList.Add(point);
            SetRealTimeCountRateGraphVisibility();
            SetNoDataGraphMessageVisibility();
        }

        /// <summary>
        /// Adds the sub-measure just ended to the dose-rate graph of the running OpenRadiation series.
        /// </summary>
        public void AddMeasure(OpenRadiationMeasure measure)
        {
            // Not written to the database by this method; the list is lost when
            // InitOpenRadiationDoseRateChart replaces it.
            OpenRadiationDoseRateList.Add(measure);
            SetOpenRadiationDoseRateGraphVisibility();
        }

        #endregion
    }
}
