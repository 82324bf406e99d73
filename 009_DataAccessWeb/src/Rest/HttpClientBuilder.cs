using System.Net.Http;

namespace DataAccessWeb.Rest
{
    /// <summary>
    /// Builds the client of each REST call.
    /// </summary>
    public static class HttpClientBuilder
    {
        public static HttpClient Build()
        {
            return new HttpClient();
        }
    }
}
