/*
 * Turns the payment method picked earlier, held in session under pgDetails, into an encrypted
 * request for an iframe checkout. Page_Load loads the order's reference row and copies the amount
 * and customer details onto the session dto. It then builds an ampersand-joined parameter string,
 * encrypts it with the configured working key and exposes the resulting gateway address through
 * the public iframeSrc field. A missing session entry, an order with no reference row, or any
 * exception sends the browser back to a payments page instead.
 */
namespace Raldevia.Website.pg.CCA
{
    using global::CCA.Util;
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class RequestHandler : CCABase
    {
        /// <summary>
        /// Stays empty on every redirect path and is set only after the row is found and encryption
        /// succeeds.
        /// </summary>
        public string iframeSrc = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The payment options page puts the dto here when a method is chosen; without it
                // there is no order to charge.
                if (Session["pgDetails"] == null)
                {
                    // Passing false skips Response.End, so the return is what stops the rest of
                    // Page_Load from running.
                    Response.Redirect("/pg/?err=invalid",false);
                    return;
                }

                PaymentDto paymentDto = (PaymentDto)Session["pgDetails"];
                // Saved before any lookup so the catch block can log which order failed.
                this.ViewState["pageId"] = paymentDto.order_id;

                DataTable dtPGRef = (DataTable)(new PaymentGatewayBo().PaymentGateWay_References_GetByOrderId(paymentDto).Data);
                if (dtPGRef.Rows.Count > 0)
                {
                    // Only the first row is used. The amount comes from this lookup, not from
                    // anything already held in session.
                    DataRow drPGRef = dtPGRef.Rows[0];
                    paymentDto.amount = Convert.ToDecimal(drPGRef["Amount"]);
                    paymentDto.productinfo = drPGRef["Source"].ToString();
                    paymentDto.firstname = drPGRef["FirstName"].ToString();
                    paymentDto.email = drPGRef["EmailID"].ToString();

                    // Both redirect_url and cancel_url point at the one configured response
                    // address, so success and cancellation return to the same place. Billing and
                    // delivery repeat the same row values, and merchant_param1 to merchant_param5
                    // carry Parm1 to Parm5.
                    string form_fields = "merchant_id=" + Global.PaymentGateWay.CCAvenue.MerchantId +
                        "&order_id=" + paymentDto.order_id +
                        "&amount=" + paymentDto.amount +
                        "&currency=INR" +
                        "&redirect_url=" + Global.PaymentGateWay.CCAvenue.ResponseURL +
                        "&cancel_url=" + Global.PaymentGateWay.CCAvenue.ResponseURL +
                        "&billing_name=" + paymentDto.firstname +
                        "&billing_address=" + drPGRef["Address1"]+
                        "&billing_city=" + drPGRef["City"] +
                        "&billing_state=" + drPGRef["State"] +
                        "&billing_zip=" + drPGRef["zipcode"] +
                        "&billing_country=" + drPGRef["Country"] +
                        "&billing_tel=" + drPGRef["Mobile"] +
                        "&billing_email=" + paymentDto.email +
                        "&delivery_name=" + paymentDto.firstname +
                        "&delivery_address=" + drPGRef["Address1"] +
                        "&delivery_city=" + drPGRef["City"] +
                        "&delivery_state=" + drPGRef["State"] +
                        "&delivery_zip=" + drPGRef["zipcode"] +
                        "&delivery_country=" + drPGRef["Country"] +
                        "&delivery_tel=" +  drPGRef["Mobile"] +
                        "&merchant_param1=" + drPGRef["Parm1"] +
                        "&merchant_param2=" + drPGRef["Parm2"] +
                        "&merchant_param3=" + drPGRef["Parm3"] +
                        "&merchant_param4=" + drPGRef["Parm4"] +
                        "&merchant_param5=" + drPGRef["Parm5"] +
                        "&customer_identifier=" + drPGRef["CustomerID"] +
                        "&integration_type=iframe_normal" +
                        "&promo_code=";

                    // Only this encrypted form of the parameter string goes into the address; the
                    // plain text stays on the server.
                    string encRequest = (new CCACrypto()).Encrypt(form_fields, Global.PaymentGateWay.CCAvenue.WorkingKey);

                    // Writes the dto back so later pages reading pgDetails see the amount and
                    // customer fields loaded above.
                    Session["pgDetails"] = paymentDto;

                    // encRequest is joined with & rather than ?, so the configured PgURL must
                    // already carry a query string.
                    iframeSrc = Global.PaymentGateWay.CCAvenue.PgURL + "&encRequest=" + encRequest + "&access_code=" + Global.PaymentGateWay.CCAvenue.AccessCode;
                }
                else
                {
                    Response.Redirect("/pg/paymentoptions.aspx?err=invalid", false);
                }
            }
            catch (Exception ex)
            {
                // The order id comes from ViewState, which is still empty if the failure happened
                // before the session dto was read.
                Global.utilityLog.LogErrorInfo(ex, "pg.CCA.RequestHandler.Page_Load(order_id: " + this.ViewState["pageId"] + ")");
                Response.Redirect("/pg/",false);
            }
        }
    }
}
