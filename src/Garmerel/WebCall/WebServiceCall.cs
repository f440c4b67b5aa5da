/*
 * Serializes a caller-supplied object to JSON with Newtonsoft and passes it, with a service
 * function name, to DataService.GetDataFromService, returning that result. GetLobbyData fixes the
 * name to "GetRingGameTables", while the other two methods take it from the caller. Each method
 * returns null rather than throwing when serialization or the call fails.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Garmerel.WebCall
{
    class WebServiceCall
    {
        public static async Task<string> GetLobbyData(dynamic objLobby)
        {
            // Stays null unless the service call completes, so null is what callers get on
            // failure.
            dynamic results = null;
            try
            {
                {
                    string strJson = JsonConvert.SerializeObject(objLobby);
                    // ConfigureAwait(false) lets the rest run without resuming on the caller's
                    // synchronization context.
                    results = await DataService.GetDataFromService("GetRingGameTables", strJson).ConfigureAwait(false);
                }
            }
            catch (Exception er)
            {
                // Only the message is read, and the method then returns null.
                string str = er.Message;
            }
            return results;
        }
        public static async Task<string> CreateGameTable(string API_FunctionName, dynamic objTable)
        {
            dynamic results = null;
            try
            {
                {
                    string strJson = JsonConvert.SerializeObject(objTable);
                    results = await DataService.GetDataFromService(API_FunctionName, strJson).ConfigureAwait(false);
                }
            }
            catch (Exception er)
            {
                string str = er.Message;
            }
            return results;
        }

        /// <summary>
        /// Same steps as CreateGameTable, under a general-purpose name.
        /// </summary>
        public static async Task<string> GetDataFromAPI(string API_FunctionName, dynamic objTable)
        {
            dynamic results = null;
            try
            {
                {
                    string strJson = JsonConvert.SerializeObject(objTable);
                    results = await DataService.GetDataFromService(API_FunctionName, strJson).ConfigureAwait(false);
                }
            }
            catch (Exception er)
            {
                string str = er.Message;
            }
            return results;
        }
    }
}
