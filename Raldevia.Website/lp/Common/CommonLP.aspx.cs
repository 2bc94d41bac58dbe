/*
 * Shared base for landing pages. On every request's init it sets the relative API endpoint paths
 * and saves any campaign tracking query parameters as two-day cookies scoped to the current path.
 * It then builds a customer object whose tracking fields come from the query string first, then
 * the cookies, then an empty string. Derived pages read the endpoint fields and fill that customer
 * object further. A script-callable resend method asks for a new verification code using the
 * customer and code objects the derived page left in session, and replaces the stored code object
 * on success.
 */
using System;
using System.Linq;
using Raldevia.Website.Common;
using System.Web.Services;
using System.Web;
using System.Web.Script.Services;
using RaldeVia.DataTransferObject;
using Raldevia.Website.Controllers;
using Newtonsoft.Json;

namespace Raldevia.Website.lp.Common
{
    public partial class CommonLP : RaldeviaWebsiteBase
    {
        /// <summary>
        /// These are static, so one set of values is shared by every page and request. Page_Init
        /// writes them on each request, and the static ResendOTP reads them, so it needs a page to
        /// have initialized in this process first.
        /// </summary>
        protected internal static string urlLeadInsert = string.Empty;
        protected internal static string urlLeadUpdate = string.Empty;
        protected internal static string urlOtpVerification = string.Empty;
        protected internal static string urlPropertyScheduleVisitInsert = string.Empty;

        /// <summary>
        /// Rebuilt in Page_Init on every request, postbacks included, so derived pages copy it into
        /// session to keep it across requests.
        /// </summary>
        protected internal CustomerDto objCustomerDto;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Set URLs
            urlLeadInsert = "CRMapi/PropertyCRM/LandingPageLeadInsert";
            urlLeadUpdate = "CRMapi/PropertyCRM/LandingPageLeadUpdate";
            urlOtpVerification = "api/Customer/OTPVerification";
            urlPropertyScheduleVisitInsert = "CRMapi/PropertyCRM/ScheduleVisitsInsert";

            // Set Utms
            if (new[] { "utm_source", "utm_campaign", "utm_medium", "utm_keyword", "gclid" }.Any(key => Request.QueryString[key] != null))
            {
                // Expiry is two days from the server's local time.
                DateTime expirationDate = System.DateTime.Now.AddDays(2);
                HttpCookie utm_source = new HttpCookie("utm_source", Request.QueryString["utm_source"]);
                {
                    utm_source.Expires = expirationDate;
                    // Scoping to Request.Path means the browser sends the cookie back only for
                    // this page path.
                    utm_source.Path = Request.Path;
                }
                Response.Cookies.Add(utm_source);
                HttpCookie utm_campaign = new HttpCookie("utm_campaign", Request.QueryString["utm_campaign"]);
                {
                    utm_campaign.Expires = expirationDate;
                    utm_campaign.Path = Request.Path;
                }
                Response.Cookies.Add(utm_campaign);
                HttpCookie utm_medium = new HttpCookie("utm_medium", Request.QueryString["utm_medium"]);
                {
                    utm_medium.Expires = expirationDate;
                    utm_medium.Path = Request.Path;
                }
                Response.Cookies.Add(utm_medium);
                HttpCookie utm_keyword = new HttpCookie("utm_keyword", Request.QueryString["utm_keyword"]);
                {
                    utm_keyword.Expires = expirationDate;
                    utm_keyword.Path = Request.Path;
                }
                Response.Cookies.Add(utm_keyword);
                HttpCookie gclid = new HttpCookie("gclid", Request.QueryString["gclid"]);
                {
                    gclid.Expires = expirationDate;
                    gclid.Path = Request.Path;
                }
                Response.Cookies.Add(gclid);
            }

            // Example: with ?utm_source=x in the URL and a utm_campaign cookie from an earlier
            // visit, UTM_Source is x, UTM_Campaign is the cookie value, and any field with neither
            // source is an empty string.
            objCustomerDto = new CustomerDto
            {
                UTM_Source = Request.QueryString["utm_source"] ?? (Request.Cookies["utm_source"] != null ? Request.Cookies["utm_source"].Value : string.Empty),
                UTM_Campaign = Request.QueryString["utm_campaign"] ?? (Request.Cookies["utm_campaign"] != null ? Request.Cookies["utm_campaign"].Value : string.Empty),
                UTM_Medium = Request.QueryString["utm_medium"] ?? (Request.Cookies["utm_medium"] != null ? Request.Cookies["utm_medium"].Value : string.Empty),
                UTM_Keyword = Request.QueryString["utm_keyword"] ?? (Request.Cookies["utm_keyword"] != null ? Request.Cookies["utm_keyword"].Value : string.Empty),
                GCLID = Request.QueryString["gclid"] ?? (Request.Cookies["gclid"] != null ? Request.Cookies["gclid"].Value : string.Empty),
            };
        }

        /// <summary>
        /// Exposed as a GET page method for client script. It returns the lowercased API status, or
        /// the exception message on error, or an empty string when either session object is
        /// missing.
        /// </summary>
        [WebMethod, ScriptMethod(UseHttpGet = true)]
        public static string ResendOTP()
        {
            string result = string.Empty;

            try
            {

                if (HttpContext.Current.Session["objOtpDto"] != null && HttpContext.Current.Session["objCustomerdto"] != null)
                {
                    CustomerDto objCustomer = (CustomerDto)HttpContext.Current.Session["objCustomerDto"];
                    // Uses the same TypeId the landing pages send when they first request the
                    // code.
                    objCustomer.TypeId = 1;
                    OtpDto objOtp = (OtpDto)HttpContext.Current.Session["objOtpDto"];
                    // Posts the stored customer to the verification endpoint, which on success
                    // returns a new code object as JSON in Data.
                    Response response = (Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomer, ResponseType.ResponseObject);

                    if (response.Status.ToLower() == "success")
                    {
                        HttpContext.Current.Session["objOtpDto"] = null;
                        // The new code object replaces the session copy, so the server-side
                        // validator compares against the latest code.
                        objOtp = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());
                        HttpContext.Current.Session["objOtpDto"] = objOtp;
                        result = response.Status.ToLower();
                    }
                    else
                    {
                        result = response.Status.ToLower();
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }
    }
}
