/*
 * JSON body for the pin-code request; Json.NET writes the pin under the name accessCode, as in
 * {"accessCode":"1234"}.
 */
using Newtonsoft.Json;

namespace Events.Services.AuthAccess
{
    internal sealed class AuthAccessRequest
    {
        private readonly string _pinCode;

        public AuthAccessRequest(string pinCode)
        {
            _pinCode = pinCode;
        }

        [JsonProperty("accessCode")]
        public string PinCode => _pinCode;
    }
}
