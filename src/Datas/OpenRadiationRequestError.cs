/*
 * Holds the code and message of an error as strings.
 */
using Newtonsoft.Json;

namespace VeldeLia.Datas;

public class OpenRadiationRequestError
{
   public string Code { get; set; }
   public string Message { get; set; }
}
