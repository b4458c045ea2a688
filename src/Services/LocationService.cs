/*
 * Checks whether the device can return a quick, low-accuracy location and allows that check to be
 * cancelled. GetCurrentLocation reports only success or failure; the coordinates are not kept.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Devices.Sensors;
using System.Threading;

namespace VeldeLia.Services
{
    public class LocationService
    {
        public static LocationService Instance { get; } = new LocationService();
        private CancellationTokenSource _cancelTokenSource;
        /// <summary>
        /// True only while GetCurrentLocation is awaiting, so CancelRequest leaves the token of a
        /// finished request alone.
        /// </summary>
        private bool _isCheckingLocation;
        public async Task<bool> GetCurrentLocation()
        {
            try
            {
                _isCheckingLocation = true;

                GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Lowest, TimeSpan.FromSeconds(5));
                _cancelTokenSource = new CancellationTokenSource();
                Microsoft.Maui.Devices.Sensors.Location location = await Geolocation.Default.GetLocationAsync(request, _cancelTokenSource.Token);

                if (location != null)
                    return await Task.FromResult(true);
            }
            catch (Exception) {}
            finally
            {
                _isCheckingLocation = false;
            }
            // A null location or any caught exception, including cancellation, ends here and
            // returns false.
            return await Task.FromResult(false);
        }

        public void CancelRequest()
        {
            if (_isCheckingLocation && _cancelTokenSource != null && !_cancelTokenSource.IsCancellationRequested)
                _cancelTokenSource.Cancel();
        }
    }
}
