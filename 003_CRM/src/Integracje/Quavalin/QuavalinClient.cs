/*
 * Fetches the orders created on one day from a REST endpoint, sending a token in a request header.
 * DajZamowienia passes the raw text from DajZamowieniaString through Newtonsoft, and
 * DajZamowieniaString builds the relative URL and hands it to GetString, which makes the request.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;

namespace CRM.Integracje.Quavalin
{
    public class QuavalinClient
    {
        private readonly String adresBazowy;
        private readonly String authToken;
        public QuavalinClient(String adresBazowy, String authToken)
        {
            this.adresBazowy = adresBazowy;
            this.authToken = authToken;
        }

        public Model.GetOrdersResponse DajZamowienia(DateTime data)
        {
            // Throws if the text is not valid JSON or does not fit the model types.
            return JsonConvert.DeserializeObject<Model.GetOrdersResponse>(DajZamowieniaString(data));
        }

        public String DajZamowieniaString(DateTime data)
        {
            // Only the date part is formatted, so any time of day selects the same day's orders.
            var url = $"api/orders/frontend/orders/GetOrders?create_date={data.ToString("yyyy-MM-dd")}";
            return GetString(url);
        }

        private String GetString(String resourceUrl)
        {
            // The security protocol setting applies to the whole process, so the previous value is
            // saved here and restored in the finally block, and TLS 1.2 is forced only while this
            // request runs.
            var oldProtocol = System.Net.ServicePointManager.SecurityProtocol;
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    // The resource URL has no leading slash, so it is resolved relative to the
                    // base address; when that address has a path, it needs a trailing slash, or
                    // the last path segment is replaced.
                    client.BaseAddress = new Uri(adresBazowy);
                    client.DefaultRequestHeaders.Add("AuthToken", authToken);
                    // Result blocks the calling thread until the body arrives, and an error status
                    // code surfaces as an AggregateException that wraps an HttpRequestException.
                    return client.GetStringAsync(resourceUrl).Result;
                }
            }
            finally
            {
                System.Net.ServicePointManager.SecurityProtocol = oldProtocol;
            }

        }

    }
}
