/*
 * Sets up the web application and holds settings that other pages read. At start it loads the API
 * base URL and publish path, builds the location menu cache if it is missing, and then registers
 * the Web API routes, the page routes and the bundles. Each new session reloads settings from
 * appSettings into static properties, adding site URLs and the payment gateway values. The
 * completion page, for example, reads Global.apiBaseUrl and
 * Global.PaymentGateWay.CCAvenue.WorkingKey. Two per-request hooks make session state required and
 * replace the Web API handler with one marked as needing session, so API controllers can use
 * Session.
 */
using System;
using System.Web;
using System.Web.Http;
using Raldevia.Website.Common;
using System.Configuration;
using System.Collections.Specialized;

namespace Raldevia.Website
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Shared error logger used by pages, such as the completion page's catch blocks. Both
        /// Application_Start and Session_Start replace it with a new instance.
        /// </summary>
        internal static UtilityLog utilityLog { get; set; }
        internal static string apiBaseUrl { get; set; }
        internal static string publishPath { get; set; }
        internal static string websiteURL { get; set; }
        internal static string corporateURL { get; set; }
        /// <summary>
        /// Holds the raw appSettings text rather than a parsed bool, so readers must compare the
        /// string themselves.
        /// </summary>
        internal static string IsEnableMultiplePaymentGateWay { get; set; }

        /// <summary>
        /// Runs at the start of every new session and overwrites all of these static values for
        /// every user. websiteURL, corporateURL and every PaymentGateWay value are set only here in
        /// this file, so they stay null until the first session has started.
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {
            NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
            utilityLog = new UtilityLog(null);
            apiBaseUrl = appSettings["apiBaseUrl"];
            publishPath = appSettings["publishPath"];
            websiteURL = appSettings["websiteURL"];
            corporateURL = appSettings["corporateURL"].Trim('/');
            IsEnableMultiplePaymentGateWay = appSettings["IsEnableMultiplePaymentGateWay"];            
            // Gateway settings are copied into the static PaymentGateWay groups so that pages read
            // them from there instead of from appSettings.
            PaymentGateWay.CCAvenue.MerchantId = appSettings["CCA_MerchantId"];
            PaymentGateWay.CCAvenue.WorkingKey = appSettings["CCA_WorkingKey"];
            PaymentGateWay.CCAvenue.AccessCode = appSettings["CCA_AccessCode"];
            PaymentGateWay.CCAvenue.PgURL = appSettings["CCA_URL"];
            PaymentGateWay.CCAvenue.PaymentDomain = appSettings["CCA_Domain"];
            PaymentGateWay.CCAvenue.ResponseURL = appSettings["CCA_ResponseURL"];
            PaymentGateWay.PayU.MerchantKey = appSettings["PayU_MERCHANT_KEY"];
            PaymentGateWay.PayU.SALT = appSettings["PayU_SALT"];
            PaymentGateWay.PayU.PayUbaseURL = appSettings["PayU_BASE_URL"];
            PaymentGateWay.PayU.action = appSettings["PayU_action"];
            PaymentGateWay.PayU.hashSequence = appSettings["PayU_hashSequence"];
            PaymentGateWay.PayU.ResponseURL = appSettings["PayU_ResponseURL"];

            PaymentGateWay.EazyPay.MID = appSettings["EazyPay_MID"];
            PaymentGateWay.EazyPay.ICID = appSettings["EazyPay_ICID"];
            PaymentGateWay.EazyPay.AES_Key = appSettings["EazyPay_AES_Key"];
            PaymentGateWay.EazyPay.PgURL = appSettings["EazyPay_PgURL"];
            PaymentGateWay.EazyPay.ResponseURL = appSettings["EazyPay_ResponseURL"];
            PaymentGateWay.EazyPay.ResSignSequence = appSettings["EazyPay_ResSignSequence"];
        }

        void Application_Start(object sender, EventArgs e)
        {
            // Only these two values and the logger are available before the first session, so code
            // running at startup can rely on these alone.
            apiBaseUrl = System.Configuration.ConfigurationManager.AppSettings["apiBaseUrl"];            
            publishPath = System.Configuration.ConfigurationManager.AppSettings["publishPath"];
            utilityLog = new UtilityLog(null);

            // The menu cache is built only when the "LocationMenu_Header" entry is absent, which
            // avoids rebuilding an entry that is already cached.
            if (System.Web.HttpRuntime.Cache["LocationMenu_Header"] == null)
            {
                RaldeviaWebsiteBase.CreateLocationMenuCache();
            }

            // Web API routes are added to the shared route table before RouteConfig adds the page
            // routes. Because the earlier route wins on a match, URLs under "api/" reach
            // controllers before any page route is tried.
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(System.Web.Routing.RouteTable.Routes);
            BundleConfig.RegisterBundles(System.Web.Optimization.BundleTable.Bundles);
        }


        protected void Application_PostAuthorizeRequest()
        {
            // Every request, including Web API calls, is given read/write session access after
            // authorization.
            System.Web.HttpContext.Current.SetSessionStateBehavior
                (System.Web.SessionState.SessionStateBehavior.Required);
        }

        protected void Application_PostMapRequestHandler()
        {
            // Web API's own handler does not request session state. Swapping in the subclass
            // below, which carries the IRequiresSessionState marker, lets controllers read and
            // write Session.
            if (Context.Handler is System.Web.Http.WebHost.HttpControllerHandler)
                Context.Handler = new SessionControllerHandler(Request.RequestContext.RouteData);
        }

        /// <summary>
        /// Adds no behaviour of its own; the marker interface alone tells ASP.NET to load session
        /// state for the request.
        /// </summary>
        internal class SessionControllerHandler : System.Web.Http.WebHost.HttpControllerHandler, System.Web.SessionState.IRequiresSessionState
        {
            internal SessionControllerHandler(System.Web.Routing.RouteData routeData) : base(routeData) { }
        }

        /// <summary>
        /// Holds only static properties, so it works purely as a named grouping for each gateway's
        /// values, all filled in by Session_Start.
        /// </summary>
        internal struct PaymentGateWay
        {
            internal struct CCAvenue
            {
                internal static string WorkingKey { get; set; }
                internal static string AccessCode { get; set; }
                internal static string PgURL { get; set; }
                internal static string MerchantId { get; set; }
                internal static string PaymentDomain { get; set; }
                internal static string ResponseURL { get; set; }
            }
            internal struct PayU
            {
                internal static string action { get; set; }
                internal static string hashSequence { get; set; }
                internal static string SALT { get; set; }
                internal static string PayUbaseURL { get; set; }
                internal static string ResponseURL { get; set; }
                internal static string MerchantKey { get; set; }
            }

            internal struct EazyPay
            {
                internal static string MID { get; set; }
                internal static string ICID { get; set; }
                internal static string AES_Key { get; set; }
                internal static string PgURL { get; set; }
                internal static string ResponseURL { get; set; }
                internal static string ResSignSequence { get; set; }    
            }
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
        }
    }
}
