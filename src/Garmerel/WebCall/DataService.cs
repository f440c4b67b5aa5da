using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;

namespace Garmerel.WebCall
{
    /// <summary>
    /// Calls a function of the game server's HTTP API: POSTs the JSON request to
    /// ModCommon.ServerPath + the function name and returns the reply as it is, or null when the
    /// call fails.
    /// </summary>
    public static class DataService
    {
        static readonly HttpClient client = new HttpClient();

        public static async Task<string> GetDataFromService(string functionName, string json)
        {
            try
            {
                using (StringContent content = new StringContent(json, Encoding.UTF8, "application/json"))
                using (HttpResponseMessage response = await client.PostAsync(ModCommon.ServerPath + functionName, content).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        ModCommon.TraceLog("DataService " + functionName + " " + (int)response.StatusCode);
                        return null;
                    }
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("DataService " + functionName + " " + ex.Message);
                return null;
            }
        }
    }
}
