/*
 * Holds the VeldeLia measure being recorded and turns it into a finished measure. StartMeasure
 * clears the sample lists and creates MeasureInProgress. While the measure runs, the Collect
 * methods append count-rate, time and dose-rate samples. EndMeasure then has SetMeasureDatas
 * compute averages, dose, dose-bar colour and location, opens the summary page for the platform
 * and clears the lists. StartMeasure must run before EndMeasure, because SetMeasureDatas writes
 * into MeasureInProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Devices.Sensors;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.VeldeLiaMeasuresViewsDesktop;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Utils;
using Location = Microsoft.Maui.Devices.Sensors.Location;

namespace VeldeLia.Services
{
    public class MeasureService
    {
        public static MeasureService Instance { get; } = new MeasureService();
        public VeldeLiaMeasure MeasureInProgress { get; set; }
        /// <summary>
        /// The Collect methods fill these lists during the measure, and they are read only when it
        /// ends. The sum of ListOfTime is passed to both average calculations.
        /// </summary>
        public List<double> ListOfCountRate { get; set; } = new List<double>();
        public List<double> ListOfTime { get; set; } = new List<double>();
        public List<double> ListOfDoseRate { get; set; } = new List<double>();
        public void StartMeasure()
        {
            ResetList();
            GlobalSession.Instance.IsMeasureStarted = true;
            // Each start creates a new measure object, so a summary page still holding the
            // previous measure keeps its own instance.
            MeasureInProgress = new VeldeLiaMeasure(DateTime.Now);
        }

        internal void ResetList()
        {
            ListOfCountRate.Clear();
            ListOfDoseRate.Clear();
            ListOfTime.Clear();
        }

        internal async Task SetMeasureDatas(int duration)
        {
            // The name prefix depends on the sensor. A CommunicationType equal to bluetooth.png
            // uses the sensor's own Name; the VallatraStickModel singleton gets a fixed
            // VallatraStick prefix; any other sensor gets Vallatra GM. The serial number is
            // appended in every case.
            if (GlobalSession.Instance.Sensor.CommunicationType == "bluetooth.png")
                MeasureInProgress.SensorName = GlobalSession.Instance.Sensor.Name + " " + GlobalSession.Instance.Sensor.SerialNumber;
            else if (GlobalSession.Instance.Sensor == VallatraStickModel.Instance)
                MeasureInProgress.SensorName = "VallatraStick " + GlobalSession.Instance.Sensor.SerialNumber;
            else
                MeasureInProgress.SensorName = "Vallatra GM " + GlobalSession.Instance.Sensor.SerialNumber;


            MeasureInProgress.Duration = duration;
            MeasureInProgress.SerialNumber = GlobalSession.Instance.Sensor.SerialNumber;
            // The summed time is cut to an int before averaging, so samples of 2.7 and 3.6 give 6,
            // not 6.3.
            MeasureInProgress.AverageCountRate = MeasureComputer.Instance.CalculateCountRateAverage(ListOfCountRate, (int)ListOfTime.Sum());
            MeasureInProgress.AverageDoseRate = MeasureComputer.Instance.CalculateDoseRateAverage(ListOfDoseRate, (int)ListOfTime.Sum());
            // The cumulative dose uses the average dose rate set just above and the given
            // duration, so it must stay after the average lines. The dose bar then reads
            // MeasureInProgress after the dose has been set.
            MeasureInProgress.CumulativeDose = MeasureComputer.Instance.CalculateCumulativeDoseAverage(MeasureInProgress.AverageDoseRate, MeasureInProgress.Duration);
            MeasureInProgress.ColorCumulativeDose = MeasureComputer.Instance.CalculatePercentAndColorDoseBar(MeasureInProgress).ProgressBarColor.ToArgbHex();
            MeasureInProgress.DoseBarProgress = MeasureComputer.Instance.CalculatePercentAndColorDoseBar(MeasureInProgress).Percentage;
            // NumberOfCount is the plain sum of all collected count-rate samples.
            MeasureInProgress.NumberOfCount = ListOfCountRate.Sum();
            // Windows always gets 0, 0. Other platforms try a best-accuracy fix with a 5-second
            // timeout and fall back to 0, 0 when the result is null or an exception is caught, so
            // 0, 0 also means no location.
            if (PlatformChecker.IsWindows() is false)
            {
                Location location = null;
                try
                {
                    GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(5));
                    location = await Geolocation.Default.GetLocationAsync(request);
                }
                catch (Exception)
                {
                    location = null;
                }
                if (location != null)
                {
                    MeasureInProgress.Latitude = location.Latitude;
                    MeasureInProgress.Longitude = location.Longitude;
                }
                else
                {
                    MeasureInProgress.Latitude = 0;
                    MeasureInProgress.Longitude = 0;
                }
            }
            else
            {
                MeasureInProgress.Latitude = 0;
                MeasureInProgress.Longitude = 0;
            }
        }

        public async Task EndMeasure(int duration)
        {
            // The started flag is cleared before the awaited location lookup, so it turns false as
            // soon as the end is requested.
            GlobalSession.Instance.IsMeasureStarted = false;
            await SetMeasureDatas(duration);
            // A zero duration still has its data computed, but it shows the too-short snackbar
            // instead of the summary page.
            if (duration > 0)
            {
                if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                    MainThread.BeginInvokeOnMainThread(() => Shell.Current.Navigation.PushAsync(new VeldeLiaMeasureSummaryPage(MeasureInProgress)));
                else
                    MainPageViewModelDesktop.Instance.View = new VeldeLiaMeasureSummaryPageDesktop(MeasureInProgress);
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.MeasurePage_Snackbar_MeasureTooShort);
            }
            // The lists are cleared in both branches; the summary page works from
            // MeasureInProgress, not from these lists.
            ResetList();
        }

        internal void CollectCountRate(double counts)
        {
            ListOfCountRate.Add(counts);
        }
        internal void CollectTime(double time)
        {
            ListOfTime.Add(time);
        }
        internal void CollectDoseRate(double doserate)
        {
            ListOfDoseRate.Add(doserate);
        }
    }
}
