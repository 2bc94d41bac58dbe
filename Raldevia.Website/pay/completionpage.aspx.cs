/*
 * Handles the browser's return post from the CCAvenue gateway. Page_Load decrypts the "encResp"
 * form field with the configured working key and splits the text into key/value pairs.
 * BindDtoObjects maps those pairs onto a PaymentDto, which is checked against the session's
 * order_id and then copied into a PropertyDto. The PropertyDto is posted to one of two API
 * endpoints, chosen by merchant_param1: reservation payment or check-in/monthly dues. A successful
 * check-in result fills the summary labels, and a failure redirects to the cancellation page with
 * an "act" code. The page reads or changes the session keys "order_id", "PaymentURL" and
 * "CustomerDetails".
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CCA.Util;
using RaldeVia.DataTransferObject;
using System.Net;
using System.Web.Http;
using Newtonsoft.Json;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Net.NetworkInformation;
using System.Globalization;
using Pritevik.RaldeViaAdmin;

namespace Raldevia.Website
{
    public partial class CompletionPage : System.Web.UI.Page
    {
        /// <summary>
        /// Any exception thrown in this method ends in the catch block at the bottom, which shows
        /// its message on the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The gateway result is processed only on the first request, never on a postback
                // from this page.
                if (!IsPostBack)
                {
                    // A missing gateway payload counts as a failed payment. Redirect is called
                    // with endResponse false, so the return is what stops the rest of Page_Load
                    // from running.
                    if(Request.Form["encResp"] == null)
                    {
                        this.lblHeader.Text = "PAYMENT FAILED";
                        Response.Redirect("/pay/cancellation.aspx?act=encResp", false);
                        return;
                    }

                    string workingKey = Global.PaymentGateWay.CCAvenue.WorkingKey;

                    CCACrypto ccaCrypto = new CCACrypto();

                    // The decrypted text is a query-string style list such as
                    // "order_id=RB12&order_status=Success".
                    string encResponse = ccaCrypto.Decrypt(Request.Form["encResp"], workingKey);
                    NameValueCollection Params = new NameValueCollection();
                    // Each "&" segment is split on "=". A segment without "=" is dropped, and in
                    // "a=b=c" only "b" is kept as the value of "a". A key that appears twice is
                    // joined by NameValueCollection.Add, so "k=1&k=2" reads back as "1,2".
                    string[] segments = encResponse.Split('&');
                    foreach (string seg in segments)
                    {
                        string[] parts = seg.Split('=');
                        if (parts.Length > 1)
                        {
                            string Key = parts[0].Trim();
                            string Value = parts[1].Trim();
                            Params.Add(Key, Value);
                        }
                    }

                    PaymentDto paydetails = this.BindDtoObjects(Params);                    
                    // merchant_param2 values 2 and 3 mark app payments. Convert.ToInt32 on a null
                    // string gives 0, so a missing parameter counts as a web payment, while
                    // non-numeric text throws and reaches the catch block.
                    bool isAndroidPayment = Convert.ToInt32(paydetails.PaymentApp) == 2 || Convert.ToInt32(paydetails.PaymentApp) == 3;
                    // The session check applies only to web payments when the session still has an
                    // order_id. A mismatch clears both payment session keys before redirecting, so
                    // a stale order cannot be matched later.
                    if (!isAndroidPayment && Session["order_id"] != null && paydetails.order_id != Session["order_id"].ToString())
                    {
                        Session["order_id"] = null;
                        Session["PaymentURL"] = null;
                        this.lblHeader.Text = "PAYMENT FAILED";
                        Response.Redirect("/pay/cancellation.aspx?act=oid", false);
                        return;
                    }

                    PropertyDto objPropertyDto = new PropertyDto();
                    paydetails = this.BindDtoObjects(Params);
                    objPropertyDto.ADCReceiptNumber = paydetails.bank_ref_no;
                    objPropertyDto.PaymentApp = Convert.ToInt32(paydetails.PaymentApp);
                    objPropertyDto.payment_mode = paydetails.payment_mode;
                    objPropertyDto.order_id = paydetails.order_id;
                    // A missing amount converts to 0, and the text is parsed using the server's
                    // current culture.
                    objPropertyDto.PaidAmount = Convert.ToDecimal(paydetails.PaidAmount);
                    objPropertyDto.order_status = paydetails.order_status;
                    objPropertyDto.tracking_id = paydetails.tracking_id;
                    objPropertyDto.card_name = paydetails.card_name;
                    objPropertyDto.status_code = paydetails.status_code;
                    objPropertyDto.failure_message = paydetails.failure_message;
                    objPropertyDto.status_message = paydetails.status_message;
                    if (!string.IsNullOrEmpty(paydetails.BookingFrom))
                    {
                        objPropertyDto.BookingFrom = paydetails.BookingFrom;
                    }
                    // A missing merchant_param5 or merchant_param3 becomes 0 for InvoiceId or
                    // BookingID.
                    long InvoiceId = Convert.ToInt64(paydetails.InvoiceId);
                    objPropertyDto.InvoiceId = InvoiceId;
                    objPropertyDto.BookingID = Convert.ToInt64(paydetails.BookingId);

                    // Only the exact string "1" selects the reservation endpoint. Any other value,
                    // including a missing merchant_param1, goes to the dues endpoint.
                    if (paydetails.TransactionType == "1")
                    {
                        Response apiResponse = this.SaveReservationPayments(objPropertyDto);
                        // Both service methods return Message "Failed" when they catch an error,
                        // so a network or parse failure takes this else branch.
                        if (apiResponse.Message.ToLower() == "success")
                        {
                            Session["PaymentURL"] = null;
                        }
                        else
                        {
                            Session["PaymentURL"] = null;
                            this.lblHeader.Text = "PAYMENT FAILED";
                            Response.Redirect("/pay/cancellation.aspx?act=api1");
                        }
                    }
                    else
                    {
                        PaymentResponseDto apiResponse = this.SaveCheckinAndMonthlyDuePayments(objPropertyDto);
                        if (apiResponse.Message.ToLower() == "success")
                        {
                            // Only return type 1 shows the check-in summary. For other values the
                            // payment still counts as successful, but the labels stay hidden.
                            if (apiResponse.Data.PaymentReturnType == 1)
                            {
                                // The booking id is encrypted by Cryptography before it is placed
                                // in the "movein" query value of the dashboard link.
                                string encryptedBookingId = new Cryptography().Encrypt(apiResponse.Data.BookingID.ToString());
                                this.CheckinSection.Visible = true;
                                this.lblPaidAmount.Text = INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                                this.lblTotalRent.Text = INRDisplayFormat(apiResponse.Data.TotalAmount.ToString(), false);
                                this.lblRoom.Text = apiResponse.Data.RoomName;
                                this.lblPropertyName.Text = apiResponse.Data.PropertyName;
                                this.lblDeposit.Text = INRDisplayFormat(apiResponse.Data.Advance.ToString(), false);
                                // Singular only for values of 1 or less: 1 gives "1 month" and 6
                                // gives "6 months".
                                this.lbllockinperiod.Text = apiResponse.Data.LockinPeriod <= 1 ? apiResponse.Data.LockinPeriod.ToString() + " month" : apiResponse.Data.LockinPeriod.ToString() + " months";
                                this.lblSharingType.Text = apiResponse.Data.RoomType;
                                this.lblRent.Text = INRDisplayFormat(apiResponse.Data.SalesPrice.ToString(), false);
                                ancmovein.Attributes.Add("href", "/dashboard?movein=" + encryptedBookingId);
                            }
                            Session["PaymentURL"] = null;
                            // The customer cached in session is marked Booked, so later pages in
                            // the same session see the new status without reloading it.
                            if (Session["CustomerDetails"] != null)
                            {
                                CustomerDto CustInfo = (CustomerDto)(Session["CustomerDetails"]);
                                CustInfo.BookingStatusId = (int)pg.CommonPG.BookingStatus.Booked;
                                Session["CustomerDetails"] = CustInfo;
                            }
                        }
                        else
                        {
                            Session["PaymentURL"] = null;
                            this.lblHeader.Text = "PAYMENT FAILED";
                            Response.Redirect("/pay/cancellation.aspx?act=api2");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user in the check-in label, styled with
                // the error class.
                this.lblCheckinSectioninformation.CssClass = "rallazoError";
                lblCheckinSectioninformation.Text = ex.Message;
            }
        }
        /// <summary>
        /// Posted request values convert to Data Transfer Object (DTO) objects
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        private PaymentDto BindDtoObjects(NameValueCollection Params)
        {
            // Keys are matched case-sensitively, and unknown keys are ignored. merchant_param1 to
            // merchant_param5 carry, in that order, the transaction type, payment app, booking id,
            // booking source and invoice id. Every field stays a string, and conversion is left to
            // the caller.
            PaymentDto objPayDto = new PaymentDto();
            try
            {
                for (int i = 0; i < Params.Count; i++)
                {
                    switch (Params.Keys[i])
                    {
                        case "order_id":
                            // Every "RB" in the order id is removed, so "RB1042" becomes "1042"
                            // before Page_Load compares it with the session order_id.
                            objPayDto.order_id = Convert.ToString(Params[i].Replace("RB", ""));
                            break;
                        case "tracking_id":
                            objPayDto.tracking_id = Convert.ToString(Params[i]);
                            break;
                        case "bank_ref_no":
                            objPayDto.bank_ref_no = Convert.ToString(Params[i]);
                            break;
                        case "order_status":
                            objPayDto.order_status = Convert.ToString(Params[i]);
                            break;
                        case "failure_message":
                            objPayDto.failure_message = Convert.ToString(Params[i]);
                            break;
                        case "payment_mode":
                            objPayDto.payment_mode = Convert.ToString(Params[i]);
                            break;
                        case "card_name":
                            objPayDto.card_name = Convert.ToString(Params[i]);
                            break;
                        case "status_code":
                            objPayDto.status_code = Convert.ToString(Params[i]);
                            break;
                        case "status_message":
                            objPayDto.status_message = Convert.ToString(Params[i]);
                            break;
                        case "amount":
                            objPayDto.PaidAmount = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param1":
                            objPayDto.TransactionType = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param2":
                            objPayDto.PaymentApp = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param3":
                            objPayDto.BookingId = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param4":
                            objPayDto.BookingFrom = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param5":
                            objPayDto.InvoiceId = Convert.ToString(Params[i]);
                            break;
                        default:
                            break;
                    }
                }
                return objPayDto;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To inform Due Master for Successful transaction with the paymentStatus and BankReferenceNumber
        /// This method will post the dto to api.
        /// </summary>
        /// <param name="objPropertyDto"></param>
        /// <returns></returns>
        public PaymentResponseDto SaveCheckinAndMonthlyDuePayments(RaldeVia.DataTransferObject.PropertyDto objPropertyDto)
        {
            PaymentResponseDto objResponseDto = new PaymentResponseDto();
            try
            {
                // The path is appended as is, so a trailing slash in apiBaseUrl produces "//" in
                // the URL.
                Uri uriAddress = new Uri(Global.apiBaseUrl + "/CRMapi/PropertyCRM/DuePaymentTransactionCompletion");

                string json = JsonConvert.SerializeObject(objPropertyDto);

                // Gzip and deflate responses are accepted when the handler supports decompression.
                var handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                // The client, and with it the handler, is disposed when the method returns.
                using var httpClient = new HttpClient(handler);

                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                // Blocks the page's thread until the post completes, then reads the body and
                // deserializes it with Json.NET.
                var httpResponse = httpClient.PostAsync(uriAddress, httpContent).Result;
                string result = httpResponse.Content.ReadAsStringAsync().Result;
                objResponseDto = JsonConvert.DeserializeObject<PaymentResponseDto>(result.ToString());

                return objResponseDto;
            }
            catch (Exception ex)
            {
                // Every failure is logged with the order id and reported as Message "Failed",
                // which Page_Load treats as a failed payment.
                Global.utilityLog.LogErrorInfo(ex, "pay.completionpage.SaveCheckinAndMonthlyDuePayments(order_id: " + objPropertyDto.order_id + ")");
                objResponseDto.Message = "Failed";
                return objResponseDto;
            }
        }

        /// <summary>
        /// To inform Due Master for Successful transaction with the paymentStatus and BankReferenceNumber
        /// This method will post the dto to api.
        /// </summary>
        /// <param name="objPropertyDto"></param>
        /// <returns></returns>
        public Response SaveReservationPayments(RaldeVia.DataTransferObject.PropertyDto objPropertyDto)
        {
            Response objResponseDto = new Response();
            try
            {
                // Follows the same steps as the dues method above. Only the endpoint differs, and
                // JavaScriptSerializer produces a Response instead of a PaymentResponseDto.
                Uri uriAddress = new Uri(Global.apiBaseUrl + "/CRMapi/PropertyCRM/ReservePaymentTransactionCompletion");

                string json = JsonConvert.SerializeObject(objPropertyDto);

                var handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                using var httpClient = new HttpClient(handler);

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                var httpResponse = httpClient.PostAsync(uriAddress, httpContent).Result;
                string result = httpResponse.Content.ReadAsStringAsync().Result;
                objResponseDto = (Response)serializer.Deserialize(result, typeof(Response));

                return objResponseDto;
            }
            catch (Exception ex)
            {
                // As in the dues method, a failure is logged with the order id and returned as
                // Message "Failed".
                Global.utilityLog.LogErrorInfo(ex, "pay.completionpage.SaveReservationPayments(order_id: " + objPropertyDto.order_id + ")");
                objResponseDto.Message = "Failed";
                return objResponseDto;
            }
        }

        /// <summary>
        /// Indian Rupees display format
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string INRDisplayFormat(object Value, bool IsDecimal = true)
        {
            // Uses the hi-IN culture's 3-then-2 digit grouping. With IsDecimal true, 1234567.25
            // gives "12,34,567.25", and with false it gives "12,34,567". The value is converted
            // with Convert.ToDecimal, so strings produced by decimal.ToString on this server parse
            // back correctly.
            try
            {
                if (IsDecimal)
                {
                    decimal amount = Convert.ToDecimal(Value);
                    string formatted = amount.ToString("#,##0.00", CultureInfo.CreateSpecificCulture("hi-IN"));
                    return formatted;
                }
                else
                {
                    decimal amount = Convert.ToDecimal(Value);
                    string formatted = amount.ToString("#,##0", CultureInfo.CreateSpecificCulture("hi-IN"));
                    return formatted;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
