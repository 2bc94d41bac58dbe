/*
 * Prepares the page that loads the payment gateway in an iframe. It reads the encrypted request
 * stored in Session["PaymentURL"] and decrypts a copy only to find its order_id. That order id is
 * stored in Session["order_id"], where the response handlers later compare it with the order id
 * the gateway returns. The still-encrypted request and the access code are appended to the gateway
 * URL to form iframeSrc.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CCA.Util;

namespace Raldevia.Website
{
    public partial class SubmitData : System.Web.UI.Page
    {
        #region Declaration
        private string ccaRequest = string.Empty;
        public string iframeSrc = string.Empty, strEncRequest = string.Empty, strAccessCode = string.Empty, strPgURL = string.Empty;
        #endregion
        #region Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // The old order id is cleared first, so a request without an order_id key
                    // leaves no stale value for the response handlers to compare against.
                    Session["order_id"] = null;
                    // If PaymentURL is missing, this throws; the error is logged and rethrown
                    // below.
                    ccaRequest =  Session["PaymentURL"].ToString();
                    strEncRequest = ccaRequest;
                    strAccessCode = Global.PaymentGateWay.CCAvenue.AccessCode;
                    strPgURL = Global.PaymentGateWay.CCAvenue.PgURL;
                    CCACrypto ccaCrypto = new CCACrypto();
                    string workingKey = Global.PaymentGateWay.CCAvenue.WorkingKey;
                    string encResponse = ccaCrypto.Decrypt(ccaRequest, workingKey);
                    string[] segments = encResponse.Split('&');
                    foreach (string seg in segments)
                    {
                        string[] parts = seg.Split('=');
                        if (parts.Length > 0)
                        {
                            string Key = parts[0].Trim();

                            // The key match ignores case, and the loop stops at the first
                            // order_id. The value is stored exactly as sent, without the "RB"
                            // removal done in the response handlers.
                            if(Key.Trim().ToLower().Equals("order_id"))
                            {
                               string Value = parts[1].Trim();
                               Session["order_id"] = Value;
                               break;
                            }
                        }
                    }
                    // The gateway receives the request still encrypted. Only the access code
                    // travels with it, never the working key.
                    iframeSrc = strPgURL + "&encRequest=" + strEncRequest + "&access_code=" + strAccessCode;
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "Page_Load()");
                throw;
            }
        }
        #endregion
    }
}
