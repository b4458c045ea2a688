/*
 * Newtonsoft.Json payload for data recorded during a shift: a fixed "shift-data-v1" type tag, the
 * shift id and a list of measurements, each written under the keys given by its JsonProperty
 * attributes.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataDuringInterventionJson
    {
        /// <summary>
        /// One measurement entry; Date is nullable, and under Newtonsoft's default settings a null
        /// date is written as "date": null rather than left out.
        /// </summary>
        public class MeasurementsJson
        {
            [JsonProperty("date")]
            public string? Date { get; set; }
            [JsonProperty("dose")]
            public double Dose { get; set; }
            [JsonProperty("duration")]
            public uint Duration { get; set; }
            [JsonProperty("status")]
            public uint Status { get; set; }

            public MeasurementsJson(string? date, double dose, uint duration, uint status)
            {
                Date = date;
                Dose = dose;
                Duration = duration;
                Status = status;
            }
        }

        [JsonProperty("data_type")]
        public string DataType {get; set;}

        [JsonProperty("shift_id")]
        public uint ShiftId { get; set; }

        [JsonProperty("measurements")]
        public ObservableCollection<MeasurementsJson> Measurements { get; set; }

        /// <summary>
        /// The collection reference is stored as given, so items added to it later still appear
        /// when the object is serialized.
        /// </summary>
        public DataDuringInterventionJson(ObservableCollection<MeasurementsJson> measurements, uint shiftid)
        {
            // The type tag cannot be passed in, so every instance serializes as "shift-data-v1".
            DataType = "shift-data-v1";
            ShiftId = shiftid;
            Measurements = measurements;
        }
    }
}
