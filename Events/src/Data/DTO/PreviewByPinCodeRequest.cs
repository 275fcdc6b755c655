/*
 * Holds a conference preview PIN as a JSON request body, with its only member serialized under the
 * key "pin".
 */
using Newtonsoft.Json;

namespace Events.Data.DTO
{
    [System.Diagnostics.DebuggerDisplay("[PreviewByPinCodeRequest Pin={Pin}]")]
    internal sealed class PreviewByPinCodeRequest
    {
        public PreviewByPinCodeRequest()
        {
        }

        [JsonProperty("pin")]
        public string Pin { get; set; }
    }
}
