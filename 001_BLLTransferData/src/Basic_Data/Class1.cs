/*
 * Sends one fixed text message by posting a hard-coded JSON body to an external messaging REST
 * endpoint, with a token passed in a request header.
 */
using RestSharp;
using System;
using System.Linq;

namespace BLL.TransferData.Basic_Data
{
    public class Class1
    {
        public void TestSendMessage()
        {
            var client = new RestClient("https://api.wassenger.com/v1/messages");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Token", "YOUR_API_TOKEN");
            // The body is added raw under the application/json content type, so the string must
            // already be valid JSON text.
            request.AddParameter("application/json", "{\"phone\":\"+10000000000\",\"message\":\"Hello Mr Sample from Example Sender\"}", ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
        }
    }
}
