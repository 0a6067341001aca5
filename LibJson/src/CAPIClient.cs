/*
 * Keeps one static HttpClient that every API wrapper shares. The base address is set once from an
 * ini lookup, and default headers are added on top. The GET and POST helpers return either the
 * response body or the name of the status code, both as strings. Since all of this lives on the
 * shared client, each request sees whatever was configured last.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Headers;

namespace LibJson
{
    public class CAPIClient
    {     
        // TOP TEX
        private static bool m_IsEnabled = false;
        /// <summary>
        /// Static, so all instances and subclasses share its base address and default headers.
        /// </summary>
        public static HttpClient client = new HttpClient();

        public string m_URL = "";
        public string m_AccessToken = "";
        public string m_Error = "";
        public static bool IsEnabled()
        {
            return m_IsEnabled;

        }
        
        /// <summary>
        /// Address of a service: [section] URL of GSM.ini when set, else the given one.
        /// </summary>
        public static string GetURL(string section, string url)
        {
            // The relative path means GSM.ini is looked up in the process's working directory.
            TelneRo.CSession ini = new TelneRo.CSession();
            ini.Open(".\\GSM.ini");
            return ini.GetValue(section, "URL", url);
        }

        public static void SetURL(string URL)
        {
            
            // Only the first call takes effect; any later URL is ignored.
            if (client.BaseAddress == null)
                client.BaseAddress = new Uri(URL);
    
        }

        public static void SetAuthorizationHeader(string token, string type = "")
        {
            // Upper-casing makes the match case-insensitive. Any other type, including the empty
            // default, turns the token into the whole scheme: token "abc" is sent as
            // "Authorization: abc".
            type = type.ToUpper();
            switch (type)
            {

                case "BASIC": client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", token); break;
                case "BEARER": client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token); break;
                default: client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(token); break;

            }

        }

        protected static void SetJSONHeader()
        {
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
           
        }
        protected static void AddCustomHeader(string name, string value)
        {       
            // Removing first turns the add into a replace, so repeated calls leave one value per
            // name.
            client.DefaultRequestHeaders.Remove(name);
            client.DefaultRequestHeaders.Add(name, value);

        }
        protected static async Task<string> GETRequest(string path)
        {
            HttpResponseMessage response = await client.GetAsync(path);
            
            string result;
            // A failure does not throw. The enum name of the status, such as "NotFound" for 404,
            // is returned in place of the body, so callers test for these names before parsing.
            if (response.IsSuccessStatusCode == true)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            else
            {
                result = response.StatusCode.ToString();

            }

            return (result);
        }
        protected static async Task<string> POSTRequest(string path,HttpContent content)
        {
            // Uses the same success and failure convention as GETRequest.
            HttpResponseMessage response = await client.PostAsync(path, content);
            string result;
            if (response.IsSuccessStatusCode == true)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            else
            {
                result = response.StatusCode.ToString();

            }

            return (result);
        }
       

    }

}
