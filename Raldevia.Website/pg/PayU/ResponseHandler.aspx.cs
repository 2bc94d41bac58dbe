/*
 * Receives the gateway's post after a payment and copies the posted fields onto the session's
 * PaymentDto. It then recomputes the response hash from that dto, compares it with the posted
 * hash, records the outcome, and sends the user to completion or cancellation. The posted txnid
 * and amount overwrite the dto before hashing, so the hash covers the returned values together
 * with the productinfo, name, email and Parm fields still held from the request.
 */
namespace Raldevia.Website.pg.PayU
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class ResponseHandler : PayUBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string response = string.Empty;
                PaymentDto paymentDto = new PaymentDto();

                // Both the session dto and a status field must be present; otherwise the redirect
                // in the else branch uses the blank new dto, so frm is empty.
                if (Session["pgDetails"] != null && Request.Form["status"] != null)
                {
                    // Stored first so the catch block can log the posted txnid.
                    this.ViewState["pageId"] = (Request.Form["txnid"]);
                    paymentDto = (PaymentDto)Session["pgDetails"];

                    foreach (string key in Request.Form.Keys)
                    {
                        string Values = string.Empty;
                        try
                        {
                            // Reading a form value can throw a request validation error. Catching
                            // it here keeps that field empty and lets the rest be read.
                            Values = Request.Form[key];
                        }
                        catch (Exception ex)
                        {
                            Global.utilityLog.LogErrorInfo(ex, "EasyPay.Response.order_id:" + paymentDto.order_id);
                        }
                        response = response + "&" + key + "=" + Values;
                        switch (key.ToLower())
                        {
                            case "txnid":
                                paymentDto.order_id= Values;
                                break;
                            case "mihpayid":
                                paymentDto.transaction_id = Values;
                                break;
                            case "amount":
                                // An empty amount becomes 0. Non-numeric text throws into the
                                // outer catch.
                                paymentDto.amount=Values != string.Empty ? Convert.ToDecimal(Values) : 0;
                                break;
                            case "status":
                                // GetResponseHash places this posted status right after the salt.
                                paymentDto.order_status_tracking = Values;
                                break;
                            case "bank_ref_num":
                                paymentDto.bank_ref_no = Values;
                                break;
                            case "error_message":
                                paymentDto.failure_message = Values;
                                break;
                            case "mode":
                                paymentDto.payment_mode = Values;
                                break;
                            case "pg_type":
                                paymentDto.card_name = Values;
                                break;
                            case "error":
                                paymentDto.status_code = Values;
                                break;
                            case "unmappedstatus":
                                paymentDto.status_message = Values;
                                break;
                            case "addedon":
                                try
                                {
                                    // The date round-trips through text, which drops its
                                    // milliseconds. An unparseable value falls back to the current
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
                    paymentDto.pgResponse = response.Trim('&');
                    Global.utilityLog.LogCustomInfo("PayU.pgResponse:" + paymentDto.pgResponse);

                    //validaton
                    paymentDto.isVerifiedResponse = GetResponseHash(paymentDto) == Request.Form["hash"];

                    // The status must equal success, ignoring case, and the hash must match;
                    // anything else is recorded as a failure.
                    if (Request.Form["status"].ToLower() == "success" && paymentDto.isVerifiedResponse)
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
                            // Only an unverified response gets this message; a verified failure
                            // keeps the posted error_message.
                            paymentDto.failure_message = "Payment response verification failed";
                        }
                    }
                    // Saved before the session is cleared and before navigation, so the outcome is
                    // stored whatever page follows.
                    var result = new CommonPG().PaymentGateWay_PaymentResponseUpdate(paymentDto);

                    // Once cleared, a repeated post finds no dto and goes to cancellation.
                    Session["pgDetails"] = null;
                    Session.Remove("pgDetails");

                    if (paymentDto.order_status_id == (int)CommonPG.PaymentStatus.SUCCESS)
                    {
                        Hashtable fields = new Hashtable(){
                            {"order_id",paymentDto.order_id},
                            {"productinfo",paymentDto.productinfo},
                            {"order_status_id",paymentDto.order_status_id},
                            {"order_status",paymentDto.order_status}
                        };

                        // Completion data goes out as POST fields in a form written into the page.
                        string strForm = (new CommonPG()).PreparePOSTForm(fields, "/pg/completion.aspx?frm=" + paymentDto.productinfo);
                        Page.Controls.Add(new LiteralControl(strForm));
                    }
                    else
                    {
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
                Global.utilityLog.LogErrorInfo(ex, "pg.PayU.ResponseHandler.Page_Load(matchedmihpayid: " + this.ViewState["pageId"] + ")");
                // If the exception came before the save, no outcome is recorded for the order.
                Response.Redirect("/pg/paymentoptions.aspx?err=catch", false);
            }
        }
    }
}
