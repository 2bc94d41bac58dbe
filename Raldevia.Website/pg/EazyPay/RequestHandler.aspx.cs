/*
 * Sends the browser to the gateway with the order details encrypted field by field in the query
 * string. Page_Load reads the session dto and loads the order's reference row. It copies the
 * amount, contact details and invoice and booking ids onto the dto, encrypts each parameter with
 * the base class's Encrypt, and redirects. The dto is saved back to session so the response page
 * can check the returned amount against it.
 */
namespace Raldevia.Website.pg.EazyPay
{
    using RaldeVia.DataTransferObject;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class RequestHandler : EazyPayBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Passing false skips Response.End, so the return is what ends the method when
                // there is no session dto.
                if (Session["pgDetails"] == null)
                {
                    Response.Redirect("/pg/paymentoptions.aspx?err=invalid", false);
                    return;
                }

                PaymentDto paymentDto = (PaymentDto)Session["pgDetails"];
                // Stored first so the catch block can log the order id.
                this.ViewState["pageId"] = paymentDto.order_id;

                DataTable dtPGRef = (DataTable)(new BusinessObjects.PaymentGatewayBo().PaymentGateWay_References_GetByOrderId(paymentDto).Data);
                if (dtPGRef.Rows.Count > 0)
                {
                    DataRow drPGRef = dtPGRef.Rows[0];
                    // The amount used in both the signed fields and the later amount check comes
                    // from this row.
                    paymentDto.amount = Convert.ToDecimal(drPGRef["Amount"]);
                    paymentDto.productinfo = drPGRef["Source"].ToString();
                    paymentDto.firstname = drPGRef["FirstName"].ToString().Trim();
                    paymentDto.mobile = drPGRef["Mobile"].ToString().Trim();
                    paymentDto.email = drPGRef["EmailID"].ToString().Trim();
                    paymentDto.InvoiceId = drPGRef["InvoiceId"].ToString();
                    paymentDto.BookingId = drPGRef["BookingId"].ToString();

                    //Mandatory Fields(mandatory fields are fixed and these are strictly the fields which will be given by payment gateway to merchant)
                    string mandatoryFields = paymentDto.order_id +
                                        "|" + paymentDto.InvoiceId +
                                        "|" + paymentDto.amount +
                                        "|" + paymentDto.BookingId;

                    //Optional Fields(optional fields contains additional fields which can be assigned by the merchants; in case the merchants do not have optional fields they can assign the place-holders herewith)
                    string optionalFields = paymentDto.firstname + "|" + paymentDto.mobile + "|" + paymentDto.email + "|NA|NA";

                    // merchantid goes out as plain text, while every other value is encrypted on
                    // its own. The parameter names contain spaces and are sent exactly as written.
                    // For order A1 with invoice INV7, amount 1500 and booking B9, the mandatory
                    // string is A1|INV7|1500|B9. The optional string fills its last two slots with
                    // NA, and submerchantid carries the invoice id.
                    string form_params_e = "merchantid=" + Global.PaymentGateWay.EazyPay.ICID +
                        "&mandatory fields=" + Encrypt(mandatoryFields) +
                        "&optional fields=" + Encrypt(optionalFields) +
                        "&returnurl=" + Encrypt(Global.PaymentGateWay.EazyPay.ResponseURL.Trim()) +
                        "&Reference No=" + Encrypt(paymentDto.order_id) +
                        "&submerchantid=" + Encrypt(paymentDto.InvoiceId) +
                        "&transaction amount=" + Encrypt(paymentDto.amount.ToString()) +
                        "&paymode=" + Encrypt(paymentDto.EazyPay_paymode.ToString());

                    // Parameters follow a ?, so PgURL must not already carry a query string.
                    string actionUrl_e = Global.PaymentGateWay.EazyPay.PgURL + "?" + form_params_e;

                    // Stored before redirecting so the response handler reads this amount as the
                    // expected order amount.
                    Session["pgDetails"] = paymentDto;
                    // With false the redirect is queued and the rest of the method still runs,
                    // which here is nothing.
                    Response.Redirect(actionUrl_e, false);
                }
                else
                {
                    Response.Redirect("/pg/paymentoptions.aspx?err=invalid", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.CCA.RequestHandler.Page_Load(order_id: " + this.ViewState["pageId"] + ")");
                Response.Redirect("/pg/", false);
            }
        }
    }
}
