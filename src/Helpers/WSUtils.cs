/*
 * Fetches a resource from the app's server with RestSharp and returns the typed response. Any
 * failed call becomes a single user-facing exception.
 */
using RestSharp;
using System;
using System.Dynamic;
using System.Threading.Tasks;

namespace FSLBuddyApp.Helpers
{
    public static class WSUtils
    {
        /// <summary>
        /// Relative resource paths are resolved against App.BaseUrl.
        /// </summary>
        public static async Task<IRestResponse<T>> CallWebService<T>(String resource)
        {
            var client = new RestClient(App.BaseUrl);

            var request = new RestRequest(resource);

            var response = await client.ExecuteTaskAsync<T>(request);

            // Any status other than 200, or an empty or whitespace body, raises the same message,
            // which is worded for showing to users.
            if (string.IsNullOrWhiteSpace(response.Content) || response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new System.InvalidOperationException("An error occurred while connecting to the server. Please try again later.");
            }
            return response;
        }
    }
}
