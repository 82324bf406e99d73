/*
 * Obtains an authentication response for the REST services and reuses the stored token from
 * UserOptions when one exists. Otherwise it posts the UserOptions user name and password as JSON
 * to the configured auth endpoint, optionally through the proxy named in WebConfig. It returns the
 * response body as text.
 */
using CommonLib;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace DataAccessWeb.Rest
{
    public class Authentication
    {
        public static string GetAuth()
        {
            // Reading Token can make UserOptions open its archive first. Any non-empty stored
            // token is returned as is, and no request is made.
            string jsonText = UserOptions.Instance.Token;
            if (!string.IsNullOrEmpty(jsonText))
            {
                return jsonText;
            }
            jsonText = "";
            string auth = WebConfig.AppConfig.AuthAddress;
            string path = WebConfig.AppConfig.AuthPath;
            // The match is case-insensitive and can fall anywhere in the address. SecurityProtocol
            // is process-wide, so the change affects every later connection.
            if (auth.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol =
                SecurityProtocolType.SystemDefault;
            }
            var client = HttpClientBuilder.Build();
            client.BaseAddress = new Uri(auth);

            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                // The proxy becomes the process-wide default, which the client takes at its first
                // request, as do the clients of the other REST calls.
                var pair = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) && !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    pair.UseDefaultCredentials = false;
                    pair.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser, WebConfig.AppConfig.ProxyPassword);
                }
                HttpClient.DefaultProxy = pair;
            }

            var content = new StringBuilder()
            .AppendLine("{")
            .AppendLine("\"userName\": \"" + UserOptions.Instance.UserName + "\",")
            .AppendLine("\"password\": \"" + UserOptions.Instance.Password + "\"")
            .AppendLine("}")
            .AppendLine().ToString();
            
            var contentType = new MediaTypeWithQualityHeaderValue("application/json");
            client.DefaultRequestHeaders.Accept.Add(contentType);

            var stringContent = new StringContent(content.ToString(), Encoding.UTF8, "application/json");
            // The URI is AuthAddress followed directly by AuthPath, so one of them must supply the
            // slash. .Result blocks until the response arrives. Because this line sits outside the
            // try, a connection failure reaches the caller.
            var response = client.PostAsync(auth + path, stringContent).Result;
            try
            {
                // A non-success status throws here and is logged, and the method returns "".
                response.EnsureSuccessStatusCode();
                jsonText = response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Error in Auth " + e.Message);
                ApplicationLogger.Information(jsonText);
            }
            return jsonText;
        }
    }
}
