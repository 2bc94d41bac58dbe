/*
 * Handles the payment gateway's return post. It decrypts the encrypted response with the
 * configured working key and parses its key=value pairs into the payment object kept in session.
 * The payment is marked SUCCESS only when the gateway reports success and the returned order id
 * matches the one stored before parsing. The result is saved through CommonPG and the session
 * entry is cleared. The browser then moves on to the completion page through generated form
 * markup, or to the cancellation page by redirect. Any exception is logged with the order id and
 * sends the user back to the payment options page.
 */
using CCA.Util;
using System;
using System.Collections;
using RaldeVia.DataTransferObject;
using System.Collections.Specialized;
using System.Web.UI;
using Raldevia.Website.pg;
using Raldevia.Website.Common;

namespace Raldevia.Website.pg.CCA
{
    public partial class ResponseHandler : CCABase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                PaymentDto paymentDto = new PaymentDto();
                // Both the session payment and the encrypted form field are needed. Without either
                // one, the user goes to cancellation with the product value of a fresh, unfilled
                // payment object.
                if (Session["pgDetails"] != null && Request.Form["encResp"] != null)
                {
                    paymentDto = (PaymentDto)Session["pgDetails"];
                    // The session's order id is kept before parsing overwrites the object, so it
                    // can be compared with the id the gateway returns.
                    ViewState["pageId"] = paymentDto.order_id;
                    paymentDto.pgResponse = new CCACrypto().Decrypt(Request.Form["encResp"], Global.PaymentGateWay.CCAvenue.WorkingKey);
                    Global.utilityLog.LogCustomInfo("CCA.pgResponse:" + paymentDto.pgResponse);
                    NameValueCollection Params = new NameValueCollection();
                    // Example: "order_id=7&order_status=Success" becomes two trimmed entries,
                    // order_id 7 and order_status Success.
                    string[] segments = paymentDto.pgResponse.Split('&');
                    object updateResult;
                    foreach (string seg in segments)
                    {
                        string[] parts = seg.Split('=');
                        if (parts.Length > 0)
                        {
                            Params.Add(parts[0].Trim(), parts[1].Trim());
                        }
                    }
                    paymentDto = base.BindDtoObjects(Params, paymentDto);

                    paymentDto.transaction_date = System.DateTime.Now;
                    // True only when the session order id equals the order id in the response.
                    paymentDto.isVerifiedResponse = ViewState["pageId"].ToString() == paymentDto.order_id;
                    if (paymentDto.order_status.ToLower() == "success" && paymentDto.isVerifiedResponse)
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
                            paymentDto.failure_message = "Payment response verification failed";
                        }

                    }

                    // The payment is saved whether it succeeded or failed.
                    updateResult = new CommonPG().PaymentGateWay_PaymentResponseUpdate(paymentDto);

                    Session["pgDetails"] = null;
                    Session.Remove("pgDetails");
                    if (paymentDto.order_status_id == (int)CommonPG.PaymentStatus.SUCCESS)
                    {
                        Hashtable fields = new Hashtable
                        {
                            { "order_id", paymentDto.order_id },
                            { "productinfo", paymentDto.productinfo },
                            { "order_status_id", paymentDto.order_status_id },
                            { "order_status", paymentDto.order_status },
                        };
                        // The completion step is reached by adding the markup from PreparePOSTForm
                        // to the page, with the order id, product, status id and status as fields.
                        this.Page.Controls.Add(new LiteralControl(new CommonPG().PreparePOSTForm(fields, "/pg/completion.aspx?frm=" + paymentDto.productinfo)));
                    }
                    else
                    {
                        // On failure, the status id is added as parameter s.
                        Response.Redirect("/pg/cancellation.aspx?frm=" + paymentDto.productinfo + "&s=" + paymentDto.order_status_id, false);
                    }
                }
                else
                {
                    Response.Redirect("/pg/cancellation.aspx?frm=" + paymentDto.productinfo, false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.CCA.ResponseHandler.Page_Load(order_id: " + ViewState["pageId"] + ")");
                Response.Redirect("/pg/paymentoptions.aspx?err=catch", false);
            }
        }
    }
}
