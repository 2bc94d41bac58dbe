/*
 * Handles the gateway's form post after a payment. It maps the posted fields onto the session's
 * PaymentDto, checks the post's SHA-512 signature and amount, records the outcome, and then moves
 * the user to a completion or cancellation page. The session dto supplies the expected amount and
 * is cleared once the result is saved, so a second post in the same session falls to the
 * cancellation branch. The steps run in a fixed order: map fields, build the signed string, decide
 * the status, save, clear the session, navigate.
 */
namespace Raldevia.Website.pg.EazyPay
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Collections;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class ResponseHandler : EazyPayBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Collects every posted key and value into an &-joined string for logging and
                // storage.
                string response = string.Empty;
                PaymentDto paymentDto = new PaymentDto();

                // Both the session dto and a Response Code field must be present. Otherwise the
                // redirect in the else branch uses the blank new dto, so frm is empty.
                if (Session["pgDetails"] != null && Request.Form["Response Code"] != null)
                {
                    paymentDto = (PaymentDto)Session["pgDetails"];
                    this.ViewState["pageId"] = paymentDto.order_id;
                    // Captured before the loop, because Total Amount overwrites paymentDto.amount.
                    // The signature check compares the posted Transaction Amount with this saved
                    // value.
                    decimal orderAmount = paymentDto.amount;

                    foreach (string key in Request.Form.Keys)
                    {
                        string Values = string.Empty;
                        try
                        {
                            // Reading a form value can throw a request validation error. Catching
                            // it here logs the field and keeps it as empty instead of aborting the
                            // whole response.
                            Values = Request.Form[key];
                        }
                        catch (Exception ex)
                        {
                            Global.utilityLog.LogErrorInfo(ex, "EasyPay.Response.order_id:" + paymentDto.order_id);
                        }
                        response = response + "&" + key + "=" + Values;
                        // Keys are matched in lower case. Keys not listed only reach the log
                        // string.
                        switch (key.ToLower())
                        {
                            case "unique ref number":
                                // An empty reference number falls back to the order id so
                                // transaction_id is never blank, while bank_ref_no keeps the empty
                                // value.
                                paymentDto.transaction_id = Values == string.Empty ? paymentDto.order_id : Values;
                                paymentDto.bank_ref_no = Values;
                                break;
                            case "total amount":
                                // An empty total becomes 0. Non-numeric text throws and goes to
                                // the outer catch.
                                paymentDto.amount = Values != string.Empty ? Convert.ToDecimal(Values) : 0;
                                break;
                            case "payment mode":
                                paymentDto.payment_mode = Values;
                                break;
                            case "response code":
                                // The response code fills the status code, message and tracking
                                // fields alike.
                                paymentDto.status_code = Values;
                                paymentDto.status_message = Values;
                                paymentDto.order_status_tracking = Values;
                                break;
                            case "transaction date":
                                try
                                {
                                    // The date round-trips through text, which drops its
                                    // milliseconds. An unparseable date falls back to the current
                                    // server time and is logged.
                                    paymentDto.transaction_date = Convert.ToDateTime(Convert.ToDateTime(Values).ToString("yyyy-MMM-dd HH:mm:ss"));
                                }
                                catch (Exception exDate)
                                {
                                    paymentDto.transaction_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss"));
                                    Global.utilityLog.LogErrorInfo(exDate, "paymentDto.transaction_date=" + Values);
                                }
                                break;
                        }
                    }
                    // Trims the & left by the first key, so keys A=1 and B=2 give A=1&B=2.
                    paymentDto.pgResponse = response = response.Trim('&');
                    Global.utilityLog.LogCustomInfo("EasyPay.pgResponse:" + paymentDto.pgResponse);

                    //validaton
                    string form_hashParams = string.Empty;
                    // The signed string follows the configured ResSignSequence order, not the
                    // posted order. Each listed field adds its value plus a pipe. ID adds the
                    // configured merchant id instead of a posted value. aes_key adds the key with
                    // no trailing pipe, and unknown names add nothing. For the sequence
                    // ID|Response Code|aes_key the input is id|code|key.
                    foreach (string responseField in Global.PaymentGateWay.EazyPay.ResSignSequence.Split('|'))
                    {
                        // A missing field counts as an empty string but still keeps its pipe slot.
                        string fieldValue = string.IsNullOrEmpty(Request.Form[responseField]) ? string.Empty : Request.Form[responseField];
                        switch (responseField)
                        {
                            case "ID":
                                form_hashParams = form_hashParams + Global.PaymentGateWay.EazyPay.ICID + "|";
                                break;
                            case "Response Code":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Unique Ref Number":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Service Tax Amount":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Processing Fee Amount":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Total Amount":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Transaction Amount":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Transaction Date":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Interchange Value":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "TDR":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "Payment Mode":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "SubMerchantId":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "ReferenceNo":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "TPS":
                                form_hashParams = form_hashParams + fieldValue + "|";
                                break;
                            case "aes_key":
                                form_hashParams = form_hashParams + Global.PaymentGateWay.EazyPay.AES_Key;
                                break;
                        }
                    }
                    // Verified only when the digest equals RS exactly, comparing lowercase hex
                    // case-sensitively, and the posted Transaction Amount equals the amount stored
                    // at request time. A missing Transaction Amount converts to 0; non-numeric
                    // text throws to the outer catch.
                    paymentDto.isVerifiedResponse = GenerateSHA512String(form_hashParams) == Request.Form["RS"] && Convert.ToDecimal(Request.Form["Transaction Amount"]) == orderAmount;
                    // Success needs the code E000, in any case, and a verified response;
                    // everything else is recorded as a failure.
                    if (Request.Form["Response Code"].ToUpper().Equals("E000") && paymentDto.isVerifiedResponse)
                    {
                        paymentDto.order_status_id = (int)CommonPG.PaymentStatus.SUCCESS;
                        paymentDto.order_status = CommonPG.PaymentStatus.SUCCESS.ToString();
                    }
                    else
                    {
                        paymentDto.order_status_id = (int)CommonPG.PaymentStatus.FAILURE;
                        paymentDto.order_status = CommonPG.PaymentStatus.FAILURE.ToString();
                        if (!paymentDto.isVerifiedResponse)
                        {
                            // Only an unverified response gets this message. A verified failure
                            // keeps whatever failure_message the dto already held.
                            paymentDto.failure_message = "Payment response verification failed";
                        }
                    }
                    // Saved before the session is cleared and before any navigation, so the
                    // outcome is recorded whichever page the user reaches.
                    var result = new CommonPG().PaymentGateWay_PaymentResponseUpdate(paymentDto);

                    // After the key is cleared, a repeated post finds no dto and goes to
                    // cancellation.
                    Session["pgDetails"] = null;
                    Session.Remove("pgDetails");

                    if (paymentDto.order_status_id == (int)CommonPG.PaymentStatus.SUCCESS)
                    {
                        // Success goes to the completion page through a form built by
                        // PreparePOSTForm and added to the page output, so the status travels as
                        // POST fields rather than in the query string.
                        Hashtable fields = new Hashtable(){
                            {"order_id",paymentDto.order_id},
                            {"productinfo",paymentDto.productinfo},
                            {"order_status_id",paymentDto.order_status_id},
                            {"order_status",paymentDto.order_status}
                        };

                        string strForm = (new CommonPG()).PreparePOSTForm(fields, "/pg/completion.aspx?frm=" + paymentDto.productinfo);
                        Page.Controls.Add(new LiteralControl(strForm));
                    }
                    else
                    {
                        // Failures redirect with the status id in the s parameter.
                        Response.Redirect("/pg/cancellation.aspx?frm=" + paymentDto.productinfo+"&s="+ paymentDto.order_status_id, false);
                    }
                }
                else
                {
                    Response.Redirect("/pg/cancellation.aspx?frm=" + paymentDto.productinfo, false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.EazyPay.ResponseHandler.Page_Load(order_id: " + this.ViewState["pageId"] + ")");
                // Logs the order and sends the user to payment options with err=catch. If the
                // exception came before the save, no outcome is recorded.
                Response.Redirect("/pg/paymentoptions.aspx?err=catch", false);
            }
        }
    }
}
