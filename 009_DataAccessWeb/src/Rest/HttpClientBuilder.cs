using System;
using System.Net;
using System.Net.Http;

namespace DataAccessWeb.Rest
{
    /// <summary>
    /// Builds the client of each REST call with the proxy and timeouts of WebConfig. A timeout left
    /// out of the settings (zero) keeps the HttpClient default.
    /// </summary>
    public static class HttpClientBuilder
    {
        public static HttpClient Build()
        {
            WebConfig.ConnectSettings settings = WebConfig.AppConfig;
            SocketsHttpHandler handler = new SocketsHttpHandler();

            if (!string.IsNullOrEmpty(settings.ProxyAddress))
            {
                WebProxy proxy = new WebProxy(settings.ProxyAddress + ":" + settings.ProxyPort);
                if (!string.IsNullOrEmpty(settings.ProxyUser) && !string.IsNullOrEmpty(settings.ProxyPassword))
                {
                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = new NetworkCredential(settings.ProxyUser, settings.ProxyPassword);
                }
                handler.Proxy = proxy;
                handler.UseProxy = true;
            }
            if (settings.open_Timeout > TimeSpan.Zero)
                handler.ConnectTimeout = settings.open_Timeout;
            if (settings.close_Timeout > TimeSpan.Zero)
                handler.ResponseDrainTimeout = settings.close_Timeout;

            HttpClient client = new HttpClient(handler);
            // Sending the request and receiving the answer both fall within HttpClient.Timeout.
            TimeSpan timeout = settings.send_Timeout > settings.receive_Timeout ? settings.send_Timeout : settings.receive_Timeout;
            if (timeout > TimeSpan.Zero)
                client.Timeout = timeout;
            return client;
        }
    }
}
