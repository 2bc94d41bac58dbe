/*
 * Base page that holds per-user session state and a shared location menu used to register routes.
 * The menu is fetched from the CRM API as a raw JSON string into the application-wide HttpRuntime
 * cache. BindMenuRoutes reads it from there and refetches only when the entry is missing.
 * Customer, payment, OTP and transfer data each live under their own Session key, written by a
 * Create method and read back by a Get method that returns null when the entry is absent. Most
 * methods log exceptions through Global.utilityLog and swallow them rather than rethrow.
 */
using RaldeVia.DataTransferObject;
using Raldevia.Website.Controllers;
using System;
using System.Data;
using System.Net;
using System.Web;
using System.Web.Routing;
using System.Web.UI;

namespace Raldevia.Website.Common
{
    public class RaldeviaWebsiteBase : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Stores the raw string response under LocationMenu_Header. If the call throws, the error
        /// is logged and the cache is left as it was, so a missing entry stays missing.
        /// </summary>
        internal static void CreateLocationMenuCache()
        {
            try
            {
                HttpRuntime.Cache["LocationMenu_Header"] = ApiControllerBase.PostAPICall("CRMapi/PropertyCRM/GetLocationMenuForWeb", null, ResponseType.String);
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "CreateLocationMenuCache()");
            }
        }

        /// <summary>
        /// Registers one page route per row of the cached location menu, each pointing at
        /// ~/search.aspx with the row's URL column as the route pattern. The cache entry must be a
        /// JSON Response whose Data is an array convertible to a DataTable with IsMenuEnabled and
        /// URL columns. If the refetch fails and the entry is still null, ToString throws, the
        /// error is logged, and null is returned instead of the collection.
        /// </summary>
        internal static object BindMenuRoutes(RouteCollection routes)
        {
            try
            {
                if (HttpRuntime.Cache["LocationMenu_Header"] == null)
                {
                    CreateLocationMenuCache();
                }
                Response response = Newtonsoft.Json.JsonConvert.DeserializeObject<Response>(HttpRuntime.Cache["LocationMenu_Header"].ToString());
                DataTable dt = (DataTable)Newtonsoft.Json.JsonConvert.DeserializeObject(response.Data.ToString(), (typeof(DataTable)));

                foreach (DataRow row in dt.Rows)
                {
                    routes.MapPageRoute("search" + row["IsMenuEnabled"].ToString().ToLower() == "true" ? "seo" : "", row["URL"].ToString(), "~/search.aspx");
                }
                return routes;
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "BindMenuRoutes()");
                return null;
            }

        }

        protected bool IsValidUserSession()
        {
            if (Session["CustomerDetails"] == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when any address the host name resolves to is a loopback address or equals
        /// one of this machine's own addresses. A DNS failure or any other exception yields false.
        /// </summary>
        internal static bool IsLocalIpAddress(string host)
        {
            try
            {
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP)) return true;

                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch
            {

            }
            return false;
        }

        internal void CreateUserSession(CustomerDto customerDto)
        {
            try
            {
                Session["CustomerDetails"] = customerDto;
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "CreateUserSession()");
            }
        }

        /// <summary>
        /// Returns the stored CustomerDto, or null when there is none. If something other than a
        /// CustomerDto sits under CustomerDetails, the cast throws, the error is logged and null is
        /// returned.
        /// </summary>
        internal object GetUserSession()
        {
            try
            {
                if (Session["CustomerDetails"] != null)
                {
                    return (CustomerDto)Session["CustomerDetails"];
                }
                return null;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "GetUserSession()");
                return null;
            }
        }

        /// <summary>
        /// Nulls the customer entry, then clears every session value and abandons the session.
        /// Other keys such as OTPSession and TransferSession are removed too, and the next request
        /// starts a new session.
        /// </summary>
        internal void ClearUserSession()
        {
            try
            {
                Session["CustomerDetails"] = null;

                //Abandon the session removing all its values.
                Session.Clear();
                Session.Abandon();
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "ClearUserSession()");
            }
        }

        internal void CreatePaymentSession(string encRequest)
        {
            try
            {
                Session["PaymentURL"] = encRequest;
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "CreatePaymentSession()");
            }
        }

        internal void CreateOTPSession(OtpDto otpDto)
        {
            try
            {
                Session["OTPSession"] = otpDto;
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "CreateOTPSession()");
            }
        }

        internal object GetOTPSession()
        {
            try
            {
                if (Session["OTPSession"] != null)
                {
                    return Session["OTPSession"];
                }
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "ValidateOTP()");
            }
            return null;
        }

        internal void ClearOTPSession()
        {
            try
            {
                if (Session["OTPSession"] != null)
                {
                    Session["OTPSession"] = null;
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "ClearOTPSession()");
            }
        }

        internal void CreateTransferSession(TransferDto transferDto)
        {
            try
            {
                Session["TransferSession"] = transferDto;
            }
            catch (Exception Ex)
            {
                Global.utilityLog.LogErrorInfo(Ex, "CreateTransferSession()");
            }
        }

        internal object GetTransferSession()
        {
            try
            {
                if (Session["TransferSession"] != null)
                {
                    return (TransferDto)Session["TransferSession"];
                }
                return null;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "GetUserSession()");
                return null;
            }
        }
    }
}
