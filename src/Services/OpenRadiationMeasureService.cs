/*
 * Collects samples for one timed radiation measure, turns them into an OpenRadiationMeasure when
 * the measure ends, and sums up all finished measures of a series. StartMeasure must come first:
 * it clears the sample lists and creates MeasureInProgress. The Collect methods then add samples.
 * EndOpenRadiationTimeMeasure fills in location and averages, appends the measure to the
 * platform's view-model list and updates the running averages. EndOpenRadiationSerial builds the
 * series summary from that list and shows a summary page. Android and iOS use the mobile view
 * models; every other platform uses the desktop ones.
 */
using Microsoft.Maui.Devices.Sensors;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Utils;

namespace VeldeLia.Services;

public class OpenRadiationMeasureService
{

    public static OpenRadiationMeasureService Instance { get; } = new OpenRadiationMeasureService();
    /// <summary>
    /// Null until StartMeasure runs; SetOpenRadiationMeasureDatas dereferences it without a check.
    /// </summary>
    public OpenRadiationMeasure MeasureInProgress { get; set; }

    public OpenRadiationSerialMeasure OpenRadiationSerialMeasure { get; set; }
    /// <summary>
    /// Sum of every value passed to CollectCountRate since the last StartMeasure; it becomes the
    /// measure's NumberOfCount.
    /// </summary>
    public double TotalOfCOunts { get; set; } = 0;

    /// <summary>
    /// ResetList clears these lists together. The sum of ListOfTime is used as the total time when
    /// averaging count and dose rates.
    /// </summary>
    public List<double> ListOfCountRate { get; set; } = new();
    public List<double> ListOfDoseRate { get; set; } = new();
    public List<double> ListOfTime { get; set; } = new();
    public List<double> ListOfTemperature { get; set; } = new();

    /// <summary>
    /// Mean AverageCountRate over all measures in the current list. It is recomputed after each
    /// timed measure and set to 0 when the series ends.
    /// </summary>
    public double CountRateAverageEvolution { get; set; }

    public double DoseRateAverageEvolution { get; set; }


    #region Data reader
    public void StartMeasure()
    {
        ResetList();
        TotalOfCOunts = 0;
        GlobalSession.Instance.IsMeasureStarted = true;

        MeasureInProgress = new OpenRadiationMeasure(DateTime.Now);
    }

    /// <summary>
    /// Adds the sample and keeps the running total: calls with 3 and then 5 give the list [3, 5]
    /// and a total of 8.
    /// </summary>
    internal void CollectCountRate(double counts)
    {
        ListOfCountRate.Add(counts);
        TotalOfCOunts += counts;
    }

    /// <summary>
    /// Does not touch TotalOfCOunts; StartMeasure resets that separately.
    /// </summary>
    internal void ResetList()
    {
        ListOfCountRate.Clear();
        ListOfDoseRate.Clear();
        ListOfTemperature.Clear();
        ListOfTime.Clear();
    }

    internal void CollectDoseRate(double doserate)
    {
        ListOfDoseRate.Add(doserate);
    }
    internal void CollectTemperature(double temperature)
    {
        ListOfTemperature.Add(temperature);
    }

    internal void CollectTime(double time)
    {
        ListOfTime.Add(time);
    }

    internal async Task SetOpenRadiationMeasureDatas(int duration)
    {
        MeasureInProgress.Duration = duration;
        MeasureInProgress.NumberOfCount = TotalOfCOunts;
        MeasureInProgress.Uuid = Guid.NewGuid().ToString();

        // Only Android and iOS ask for a location; other platforms record 0 for latitude,
        // longitude and altitude.
        if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
        {
            Location? locationtask = null;
            try
            {
                // Asks for the best accuracy with a 5-second timeout. Any exception from the
                // lookup is handled like a missing fix, so the coordinates fall back to zero.
                var request = new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(5));
               locationtask = await Geolocation.Default.GetLocationAsync(request);
            }
            catch (Exception)
            {
                locationtask = null;
            }
          

            if (locationtask != null)
            {
                MeasureInProgress.Latitude = locationtask.Latitude;
                MeasureInProgress.Longitude = locationtask.Longitude;
                // Altitude is nullable on a fix; a missing value is stored as 0.
                MeasureInProgress.Altitude = locationtask.Altitude ?? 0;
            }
            else
            {
                MeasureInProgress.Latitude = 0;
                MeasureInProgress.Longitude = 0;
                MeasureInProgress.Altitude = 0;
            }
        }
        else
        {
            MeasureInProgress.Latitude = 0;
            MeasureInProgress.Longitude = 0;
            MeasureInProgress.Altitude = 0;
        }

        // The summed time is cast to int, which truncates: 2.5 + 2.5 + 1.9 = 6.9 becomes 6.
        MeasureInProgress.AverageCountRate = MeasureComputer.Instance.CalculateCountRateAverage(ListOfCountRate, (int)ListOfTime.Sum());
        // The dose average is scaled by OpenRadiationMeasureFactor here. The cumulative dose on
        // the next line is computed from this already-scaled value, so the two lines must stay in
        // this order.
        MeasureInProgress.AverageDoseRate = MeasureComputer.Instance.CalculateDoseRateAverage(ListOfDoseRate, (int)ListOfTime.Sum()) * OpenRadiationConstants.OpenRadiationMeasureFactor;
        MeasureInProgress.CumulativeDose = MeasureComputer.Instance.CalculateCumulativeDoseAverage(MeasureInProgress.AverageDoseRate, MeasureInProgress.Duration);
        MeasureInProgress.AverageTemperature = MeasureComputer.Instance.CalculateTemperatureAverage(ListOfTemperature);

    }

    /// <summary>
    /// Builds a new series summary on each call, replacing the previous one.
    /// GlobalSession.Instance.Sensor must be non-null.
    /// </summary>
    internal void SetOpenRadiationCycleMeasureDatas(int duration)
    {
        OpenRadiationSerialMeasure = new();

        // Bluetooth sensors use their own name. Otherwise the sensor is compared by reference with
        // the VallatraStick singleton, and any other sensor is labelled as Vallatra GM.
        if (GlobalSession.Instance.Sensor.CommunicationType == "bluetooth.png")
        {
            OpenRadiationSerialMeasure.SensorName = GlobalSession.Instance.Sensor.Name + " " + GlobalSession.Instance.Sensor.SerialNumber;
        }
        else if (GlobalSession.Instance.Sensor == VallatraStickModel.Instance)
        {
            OpenRadiationSerialMeasure.SensorName = "VallatraStick " + GlobalSession.Instance.Sensor.SerialNumber;
        }
        else
        {
            OpenRadiationSerialMeasure.SensorName = "Vallatra GM " + GlobalSession.Instance.Sensor.SerialNumber;
        }


        // cpsAverage and cpmAverage hold running sums; they are divided by the measure count
        // further down.
        var cpsAverage = 0d;
        var cpmAverage = 0d;
        var cumulativeDose = 0d;
        var temperatureAverage = 0d;

        int nbmeasures;
        if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
        {
            foreach (var item in MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation)
            {
                cpsAverage += item.AverageCountRate;
                cpmAverage += item.AverageDoseRate;
                cumulativeDose += item.CumulativeDose;
                temperatureAverage += item.AverageTemperature;
            }

            OpenRadiationSerialMeasure.StartDate = MeasurePageViewModel.Instance.OpenRadiationMeasureStartDate;
            OpenRadiationSerialMeasure.IsCosmicOnAirMeasure = MeasurePageViewModel.Instance.IsCosmicOnAirMeasure;

            nbmeasures = MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation.Count;
        }
        else
        {
            foreach (var item in Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation)
            {
                cpsAverage += item.AverageCountRate;
                cpmAverage += item.AverageDoseRate;
                cumulativeDose += item.CumulativeDose;
                temperatureAverage += item.AverageTemperature;
            }

            OpenRadiationSerialMeasure.StartDate = Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.OpenRadiationMeasureStartDate;
            OpenRadiationSerialMeasure.IsCosmicOnAirMeasure = Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.IsCosmicOnAirMeasure;

            nbmeasures = Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation.Count;
        }

        OpenRadiationSerialMeasure.Duration = duration;
        OpenRadiationSerialMeasure.SerialNumber = GlobalSession.Instance.Sensor.SerialNumber;
        // With two measures averaging 10 and 14, the series average is 12. With an empty list both
        // averages become NaN, because this is floating-point division. CumulativeDose stays a
        // plain sum.
        OpenRadiationSerialMeasure.AverageCountRate = cpsAverage / nbmeasures;
        OpenRadiationSerialMeasure.AverageDoseRate = cpmAverage / nbmeasures;
        OpenRadiationSerialMeasure.CumulativeDose = cumulativeDose;
        // Both calls receive the same summary object after the fields above are set: Item1 gives
        // the colour, stored as ARGB hex, and Item2 gives the progress value.
        OpenRadiationSerialMeasure.ColorCumulativeDose = MeasureComputer.Instance.CalculatePercentAndColorDoseBar(OpenRadiationSerialMeasure).Item1.ToArgbHex();
        OpenRadiationSerialMeasure.DoseBarProgress = MeasureComputer.Instance.CalculatePercentAndColorDoseBar(OpenRadiationSerialMeasure).Item2;

    }

    /// <summary>
    /// Clears the started flag first, then awaits the data fill, which on mobile can wait up to
    /// five seconds for a location, before the measure is appended.
    /// </summary>
    public async Task EndOpenRadiationTimeMeasure(int duration)
    {
        GlobalSession.Instance.IsMeasureStarted = false;

        await SetOpenRadiationMeasureDatas(duration);
        var countrateaverage = 0d;
        var doserateaverage = 0d;
        if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
        {
            // The measure is added before averaging, so the count is at least 1 and includes it.
            // If the previous measure averaged 20 and this one 30, the evolution is 25.
            MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation.Add(MeasureInProgress);

            foreach (var item in MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation)
            {
                countrateaverage += item.AverageCountRate;
                doserateaverage += item.AverageDoseRate;
            }

            var count = MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation.Count;
            CountRateAverageEvolution = countrateaverage / count;
            DoseRateAverageEvolution = doserateaverage / count;
          
            //maj visibilité charts
            MeasurePageViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(MeasureInProgress.Duration);
            // The finished measure is passed to the chart view model only after the averages are
            // updated.
            GraphsPageViewModel.Instance.AddMeasure(MeasureInProgress);
        }
        else
        {
            // Same steps as the mobile branch, applied to the desktop view models.
            Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation.Add(MeasureInProgress);

            foreach (var item in Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation)
            {
                countrateaverage += item.AverageCountRate;
                doserateaverage += item.AverageDoseRate;
            }

            var count = Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation.Count;
            CountRateAverageEvolution = countrateaverage / count;
            DoseRateAverageEvolution = doserateaverage / count;

            //maj visibilité charts
            Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.UpdateDoseRateAverageOrCountRateVisibility(MeasureInProgress.Duration);
            Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop.GraphsPageViewModelDesktop.Instance.AddMeasure(MeasureInProgress);

        }
    }

    /// <summary>
    /// Ends a series: it builds the summary, resets the running averages for the next series, then
    /// shows the cosmic-on-air or the standard summary page. The mobile PushAsync calls are not
    /// awaited.
    /// </summary>
    public void EndOpenRadiationSerial(int duration)
    {

        GlobalSession.Instance.IsMeasureStarted = false;

        SetOpenRadiationCycleMeasureDatas(duration);
        CountRateAverageEvolution = 0;
        DoseRateAverageEvolution = 0;

        if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
        {
            // On mobile the page opens only when there is at least one measure. The summary above
            // has already been computed at this point even if the list is empty.
            if (MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation != null && MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation.Count > 0)
            {
                if (OpenRadiationSerialMeasure.IsCosmicOnAirMeasure)
                    Shell.Current.Navigation.PushAsync(new CosmicOnAirSummaryPage(OpenRadiationSerialMeasure, MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation));
                else
                   Shell.Current.Navigation.PushAsync(new OpenRadiationSummaryPage(OpenRadiationSerialMeasure, MeasurePageViewModel.Instance.ListOfMeasuresOpenRadiation));
            }

        }
        else
        {
            // Desktop swaps the main view without checking whether the list is empty.
            if (OpenRadiationSerialMeasure.IsCosmicOnAirMeasure)
                Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MainPageViewModelDesktop.Instance.View = new Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop.CosmicOnAirSummaryPageDesktop(OpenRadiationSerialMeasure, Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation);
            else
                Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MainPageViewModelDesktop.Instance.View = new Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop.OpenRadiationSummaryPageDesktop(OpenRadiationSerialMeasure, Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresPageViewModelDesktop.Instance.ListOfMeasuresOpenRadiation);
        }
    }


    #endregion

}
