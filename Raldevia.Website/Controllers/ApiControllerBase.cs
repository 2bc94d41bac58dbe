/*
 * Sends requests to the backend CRM API at Global.apiBaseUrl plus a relative path, blocking on
 * .Result until the reply arrives. The two-argument PostAPICall posts the input as UTF-8 JSON and
 * returns the raw HttpResponseMessage. The overload that takes a ResponseType reads the body and
 * returns it as a string or a deserialized Response. GetAPICall issues a GET the same way, and
 * each method logs failures and rethrows them.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using System.Web.Http.Description;

namespace Raldevia.Website.Controllers
{
    public class ApiControllerBase : ApiController
    {
        internal static object PostAPICall(string apiURL, object inputObject = null)
        {
            try
            {
                Uri uriRequest = new Uri(Global.apiBaseUrl + apiURL);
                var strInput = Newtonsoft.Json.JsonConvert.SerializeObject(inputObject);
                HttpClientHandler handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    // Gzip or deflate replies are decompressed before the body is read.
                    handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }

                using HttpClient client = new HttpClient(handler);

                StringContent content = new StringContent(strInput, Encoding.UTF8, "application/json");
                // By default PostAsync buffers the whole body, so the caller can still read it
                // after client is disposed on return. Non-success status codes are returned rather
                // than thrown.
                HttpResponseMessage response = client.PostAsync(uriRequest, content).Result;
                return response;
            }
            catch (Exception e)
            {
                Global.utilityLog.LogErrorInfo(e, "PostAPICall()");
                throw;
            }
        }

        internal static object PostAPICall(string apiURL, object objInput = null, ResponseType responseType = ResponseType.String)
        {
            try
            {
                dynamic outputObject = null;
                // Two arguments bind to the first overload, because this one would need its
                // optional parameter filled in. The status code is not checked, so any returned
                // body is read.
                var response = (HttpResponseMessage)PostAPICall(apiURL, objInput);
                string httpResponceString = response.Content.ReadAsStringAsync().Result;
                switch (responseType)
                {
                    case ResponseType.String:
                        outputObject = httpResponceString;
                        break;
                    case ResponseType.ResponseObject:
                        // Text that is not valid JSON throws here, and the exception is logged and
                        // rethrown. A ResponseType matching neither case returns null.
                        outputObject = Newtonsoft.Json.JsonConvert.DeserializeObject<RaldeVia.DataTransferObject.Response>(httpResponceString);
                        break;
                }
                return outputObject;
            }
            catch (Exception e)
            {
                Global.utilityLog.LogErrorInfo(e, "PostAPICall(type)");
                throw;
            }
        }

        /// <summary>
        /// Works like the posting overload but sends a GET with no body and returns the raw
        /// HttpResponseMessage.
        /// </summary>
        internal static object GetAPICall(string apiURL)
        {

            try
            {
                Uri uriRequest = new Uri(Global.apiBaseUrl + apiURL);
                HttpClientHandler handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }

                using HttpClient client = new HttpClient(handler);

                HttpResponseMessage response = client.GetAsync(uriRequest).Result;
                return response;
            }
            catch (Exception e)
            {
                Global.utilityLog.LogErrorInfo(e, "GetAPICall()");
                throw;
            }
        }
    }
}
