/*
 * Splits a semicolon-separated pairing string into its version, code id, server public key and
 * URL, then CompleteQrCode fills the JSON payload with a new client public key, a random app id,
 * the re-encoded code id and a hash binding both keys. CompleteQrCode relies on QrId and
 * PublicServerKey set by the constructor.
 */
using Newtonsoft.Json;
using Org.BouncyCastle.Utilities.Encoders;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Security;
using VeldeLia.Utils.Converters;
using System.ComponentModel.DataAnnotations;

namespace VeldeLia.Datas;
public class QrCodeModel
{
    [JsonIgnore]
    private readonly string[] QrCodeTab;
    [JsonIgnore]
    public string Version;
    [JsonIgnore]
    public string PublicServerKey;
    [JsonIgnore]
    public string Url;

    [Key]
    [JsonProperty("clepubliquea")]
    public string PublicClientKey { get; set; }
    [JsonProperty("idappli")]
    public string IdAppli { get; set; }
    [JsonProperty("idqr")]
    public string QrId { get; set; }
    [JsonProperty("sha")]
    public string Hash { get; set; }

    public QrCodeModel(string licence)
    {
        QrCodeTab = licence.Split(";");
        // Only a six-part string fills the fields; otherwise they stay null and a format error
        // snackbar is queued on the main thread.
        if (QrCodeTab.Length == 6)
        {
            Version = QrCodeTab[0];
            QrId = QrCodeTab[1];
            PublicServerKey = QrCodeTab[2];
            Url = QrCodeTab[5];
        }
        else
            MainThread.BeginInvokeOnMainThread(async () => await InformationSnackbar.Instance.ShowSnackbar(AppRes.ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_FormatInvalid));
    }

    public void CompleteQrCode()
    {
        var keys = Cryptography.GenerateKeyPair();
        var clientPrivateKey = keys.Item1;
        var clientPublicKeyBytes = keys.Item2;

        PublicClientKey = Base64.ToBase64String(clientPublicKeyBytes);
        // Keeps the first 32 hex characters of 128 random bytes, so IdAppli encodes 16 random
        // bytes.
        IdAppli = Base64.ToBase64String(Hex.Decode(Hex.ToHexString(Cryptography.RandomBytes(128)).Substring(0, 32)));
        QrId = Base64.ToBase64String(Hex.Decode(Hex.ToHexString(Base64.Decode(QrId))));
        // SHA-256 of the client public key bytes followed by the decoded server key bytes.
        Hash = Base64.ToBase64String(Cryptography.Sha256(BytesConverters.ConcatBytesArray(clientPublicKeyBytes, Convert.FromBase64String(PublicServerKey))));
    }
}
