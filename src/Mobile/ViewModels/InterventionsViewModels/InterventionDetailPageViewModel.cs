/*
 * Presents one stored Intervention record on the detail page and can resend its end report to the
 * server. Dates are stored in UTC and shown in local time, and the dose is split into a display
 * value and a unit. SentInterventionAfter posts the end request and shows a snackbar with the
 * result. It deletes the local record on success or on an automatic resend, clears the
 * intervention page list in those cases, and then pops the current page.
 */
using VeldeLia.Datas;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.VallatraWeb.VallatraWebRequests.Interventions;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.InterventionsViewModels;

public class InterventionDetailPageViewModel : BaseViewModel
{
    /// <summary>
    /// The record being displayed, set once in the constructor and read by every property.
    /// </summary>
    private readonly Intervention _actualIntervention;

    public InterventionDetailPageViewModel(Intervention intervention)
    {
        _actualIntervention = intervention;
    }

    //Name
    public string OperatorName => _actualIntervention.OperatorName;
    
    //Dates
    public DateTime StartDate => TimeZoneInfo.ConvertTimeFromUtc(_actualIntervention.StartDate, TimeZoneInfo.Local);
    
    public DateTime EndDate => TimeZoneInfo.ConvertTimeFromUtc(_actualIntervention.EndDate, TimeZoneInfo.Local);

    //Datas
    public string DatasCumulativeDoseValue => _actualIntervention.Dose.SetCumulativeDoseUnity().Item1;
    
    /// <summary>
    /// SetCumulativeDoseUnity returns a pair: the first item is the formatted number and the second
    /// is the unit. It is called once for each property.
    /// </summary>
    public string DatasCumulativeDoseUnity => _actualIntervention.Dose.SetCumulativeDoseUnity().Item2;
    
    //Comment
    public string MeasureComment => _actualIntervention.Comment;

    //Sent Intervention
    public async Task SentInterventionAfter(bool automatic)
    {
        //Save variable
        string serverIpAddress = AppSettings.Select()[0].VallatraWebServerValue;
        // The stored end date is formatted with the invariant culture, so the timestamp text does
        // not follow the device locale.
        DataEndRequestJson interventionRequest = VallatraWebService.Instance.CreateJsonEndIntervention(_actualIntervention.SensorSerialNumber, _actualIntervention.ShiftId, _actualIntervention.EndDate.ToString("yyyy-MM-ddTHH:mm:ssK", System.Globalization.CultureInfo.InvariantCulture),_actualIntervention.Dose, MeasureComment);
        
        Tuple <bool?, uint?> result = await VallatraWebService.Instance.FinishIntervention(serverIpAddress, interventionRequest);

        if (result.Item1 is true)
        {
            //Delete Intervention
            _actualIntervention.Delete();
            InterventionPageViewModel.Instance.ListOfInterventions.Clear();
            await InformationSnackbar.Instance.ShowSnackbar(AppRes.SummaryInterventionPage_ResponseOkVallatraWeb);
        }
        else if (result.Item1 is false or null)
        {
            // Automatic resends come from InterventionPageViewModel.StartIntervention. The record
            // is dropped even when the server rejects it, so it is not offered again.
            if (automatic)
            {
                _actualIntervention.Delete();
                InterventionPageViewModel.Instance.ListOfInterventions.Clear();
            }
            await SnackbarError.Instance.ShowSnackbar(VallatraWebService.Instance.GetDescriptionErrorSwitchCode(result.Item2));
        }
        // Runs for every outcome, after the snackbar.
        await Shell.Current.Navigation.PopAsync();
    }

    //Sensor
    public string SensorName => _actualIntervention.SensorName;
    
    public string SensorSerialNumber => _actualIntervention.SensorSerialNumber;
}
