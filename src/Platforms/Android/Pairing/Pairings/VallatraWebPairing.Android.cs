/*
 * Android side of the VallatraWeb pairing: outgoing measures are packed into an intent that starts
 * a service, and requests passed to the overridden hook get a response intent built from the
 * stored username or the request's own data.
 */
using System.Text;

using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;

using VeldeLia.ViewModels.PagesViewModels;

namespace VeldeLia.Platforms
{
    public partial class VallatraWebPairing : IVallatraWebPairing
    {
        #region FIELDS

        /// <summary>
        /// Set to true by PairingIntentForVallatraWeb every time it runs, even when that call
        /// returns null.
        /// </summary>
        public bool IsRequestReceivedFromAndroid;

        #endregion

        public void SendMeasureToVallatraWeb()
        {
            // The packet holds only a fixed ASCII prefix; no measure bytes are appended here.
            List<byte> packetOfBytes = new List<byte>();
            packetOfBytes.AddRange(Encoding.ASCII.GetBytes("51:"));

            Intent intent =
#pragma warning disable CA1416
                Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu
#pragma warning restore CA1416
                    ? new Intent(VeldeLiaPairingKeys.INTENT_REQUEST_VALLATRA_WEB_SYNCHRONIZATION).PutExtra(VeldeLiaPairingKeys.EXTRA_REQUEST_SYNCHRONIZATION,
                        new VallatraWebRequest(RequestsForVallatraWeb.SEND_DATAS, packetOfBytes))
                    : new Intent(VeldeLiaPairingKeys.INTENT_REQUEST_VALLATRA_WEB_SYNCHRONIZATION).PutExtra(VeldeLiaPairingKeys.EXTRA_REQUEST_SYNCHRONIZATION,
                        new VallatraWebRequest(RequestsForVallatraWeb.SEND_DATAS, packetOfBytes));
            // UsernameSettings must be non-null here or this throws; double quotes are stripped
            // before the name is sent as the account extra.
            intent.PutExtra(VeldeLiaPairingKeys.EXTRA_APP_USER_ACCOUNT, VallatraWebParametersPageViewModel.Instance.UsernameSettings!.Replace("\"", ""));
            // The request is sent by starting a service through the application context.
            Platform.AppContext.StartService(intent);
        }

        protected override Intent? PairingIntentForVallatraWeb(VallatraWebRequest vallatraWebRequest)
        {
            IsRequestReceivedFromAndroid = true;
            // Only REQUEST_USER_INFOS and SEND_DATAS produce a response; any other request kind
            // yields null.
            return vallatraWebRequest.RequestsForVallatraWeb switch
            {
                RequestsForVallatraWeb.REQUEST_USER_INFOS => new Intent(VeldeLiaPairingKeys.INTENT_RESPONSE_VALLATRA_WEB_REQUEST)
                    .PutExtra(VeldeLiaPairingKeys.EXTRA_APP_USER_ACCOUNT, VallatraWebParametersPageViewModel.Instance.UsernameSettings!.Replace("\"", "")),
                RequestsForVallatraWeb.SEND_DATAS => new Intent(VeldeLiaPairingKeys.INTENT_RESPONSE_VALLATRA_WEB_REQUEST)
                    .PutExtra(VeldeLiaPairingKeys.EXTRA_SYNCHRONIZATION_RESPONSE, vallatraWebRequest.VallatraWebSentData),
                _ => null
            };
        }

        protected override async Task ProcessGPRMCMessageAsync(GPRMCMessageCode messageCode)
        {
            // A null message is passed on as an empty string.
            VallatraWebParametersPageViewModel.Instance.ProcessGPRMCMessage(MessageFromVallatraWeb ?? string.Empty, messageCode);
        }
    }
}
