/*
 * Handles the payment gateway's encrypted callback for reservations and for check-in or monthly
 * due payments. Page_Load decrypts the posted encResp field with the CCAvenue working key and
 * splits it into key/value pairs. BindDtoObjects maps the known keys onto a PaymentDto. Unless
 * PaymentApp marks a migration, the order id must match the one SubmitData stored in Session. The
 * fields are then copied into a PropertyDto and posted as JSON to one of two CRM API endpoints,
 * chosen by merchant_param1. Each save helper turns any exception into a response whose Message is
 * "Failed", so Page_Load only compares Message with "success" and otherwise redirects to the
 * cancellation page.
 */
using System;
using System.Net.Http;
using System.Net;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using CCA.Util;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using System.Net.Http.Headers;

namespace Raldevia.Website
{
    public partial class RentDueResponseHandler : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {   try {
            // The whole handler runs only when the request is not a postback of this page's own
            // form, so a later postback does nothing.
            if (!IsPostBack)
            {
                // Without encResp there is nothing to decrypt. Redirect with false does not end
                // the response, so the return is what stops the rest of the method from running.
                if (Request.Form["encResp"] == null)
                {
                    lblHeader.Text = "PAYMENT FAILED";
                    Response.Redirect("/pay/cancellation.aspx?act=encResp",false);
                    return;
                }
                string workingKey = Global.PaymentGateWay.CCAvenue.WorkingKey;
                CCACrypto objccaCrypto = new CCACrypto();
                // The decrypted text is query-string shaped, for example
                // "order_id=RB123&amount=500.00&merchant_param1=1".
                string encResponse = objccaCrypto.Decrypt(Request.Form["encResp"], workingKey);
                NameValueCollection Params = new NameValueCollection();
                // Each "&" segment is split on "=": "amount=500.00" yields the key "amount" and
                // the value "500.00". NameValueCollection.Add appends to an existing key, so a
                // repeated key reads back as the comma-joined values, e.g. "a,b".
                string[] segments = encResponse.Split('&');
                foreach (string seg in segments)
                {
                    string[] parts = seg.Split('=');
                    if (parts.Length > 0)
                    {
                        string Key = parts[0].Trim();
                        string Value = parts[1].Trim();
                        Params.Add(Key, Value);
                    }
                }
                RaldeVia.DataTransferObject.PaymentDto objPaymentDto = BindDtoObjects(Params);
                // PaymentApp values 2 or 3 skip the session order check. Convert.ToInt32 of a
                // missing (null) merchant_param2 gives 0, so an absent value is treated as not a
                // migration.
                var IsMigration = Convert.ToInt32(objPaymentDto.PaymentApp) == 2 || Convert.ToInt32(objPaymentDto.PaymentApp) == 3;
                // The check applies only when the session holds an order id. An expired or fresh
                // session skips it. On a mismatch both session keys are cleared so a retry starts
                // clean.
                if (!IsMigration && Session["order_id"] != null && objPaymentDto.order_id != Session["order_id"].ToString())
                {
                    Session["order_id"] = null;
                    Session["PaymentURL"] = null;
                    lblHeader.Text = "PAYMENT FAILED";
                    Response.Redirect("/pay/cancellation.aspx?act=oid", false);
                    return;
                }
                // Convert.ToDecimal and Convert.ToInt64 turn a missing (null) field into 0, but
                // non-numeric text throws a FormatException, which ends in the catch below and is
                // shown on the page.
                RaldeVia.DataTransferObject.PropertyDto objPropertyDto = new RaldeVia.DataTransferObject.PropertyDto();
                objPropertyDto.ADCReceiptNumber = objPaymentDto.bank_ref_no;
                objPropertyDto.PaymentApp = Convert.ToInt32(objPaymentDto.PaymentApp);
                objPropertyDto.payment_mode = objPaymentDto.payment_mode;
                objPropertyDto.order_id = objPaymentDto.order_id;
                objPropertyDto.PaidAmount = Convert.ToDecimal(objPaymentDto.PaidAmount);
                objPropertyDto.order_status = objPaymentDto.order_status;
                objPropertyDto.tracking_id = objPaymentDto.tracking_id;
                objPropertyDto.card_name = objPaymentDto.card_name;
                objPropertyDto.status_code = objPaymentDto.status_code;
                objPropertyDto.failure_message = objPaymentDto.failure_message;
                objPropertyDto.status_message = objPaymentDto.status_message;
                long InvoiceId = Convert.ToInt64(objPaymentDto.InvoiceId);
                objPropertyDto.InvoiceId = InvoiceId;
                objPropertyDto.BookingID = Convert.ToInt64(objPaymentDto.BookingId);
               // To store the reservation payment details
               if (objPaymentDto.TransactionType == "1") {   // Reservation
                     RaldeVia.DataTransferObject.Response objResSaveData = SaveReservationPayments(objPropertyDto);
                    // ToLower makes the comparison case-insensitive, so "Success" from the API
                    // also counts.
                    if (objResSaveData.Message.ToLower() == "success")
                    {
                        // PaymentURL is cleared on success too, so the encrypted request built for
                        // this payment cannot be submitted again from this session.
                        Session["PaymentURL"] = null;
                    }
                    else
                    {
                        Session["PaymentURL"] = null;
                        lblHeader.Text = "PAYMENT FAILED";
                        // Both branches use the same act=tt2 code on failure, so the cancellation
                        // page cannot tell which save failed.
                        Response.Redirect("/pay/cancellation.aspx?act=tt2");
                    }
                }
               else {
                    // To store the checkin or due payment details
                    RaldeVia.DataTransferObject.PaymentResponseDto objsaveData = SaveCheckinAndMonthlyDuePayments(objPropertyDto);
                    if (objsaveData.Message.ToLower() == "success")
                    {
                        Session["PaymentURL"] = null;
                    }
                    else
                    {
                        Session["PaymentURL"] = null;
                        lblHeader.Text = "PAYMENT FAILED";
                        Response.Redirect("/pay/cancellation.aspx?act=tt2");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from decryption, parsing, conversion or redirects ends here, and its
            // message is shown in lblInformation with the error style.
            lblInformation.CssClass = "rallazoError";
            lblInformation.Text = ex.Message;
        }

    }
        /// <summary>
        /// To bind the Dto object
        /// </summary>
        /// <param name="Params">NameValueCollection</param>
        /// <returns>Dto Object</returns>
        private RaldeVia.DataTransferObject.PaymentDto BindDtoObjects(NameValueCollection Params)
        {
            // Walks the collection by index and matches keys exactly and case-sensitively. Unknown
            // keys are ignored, and DTO fields for absent keys keep their defaults.
            // merchant_param4 is not read here.
            RaldeVia.DataTransferObject.PaymentDto objPaymentDto = new RaldeVia.DataTransferObject.PaymentDto();
            try
            {
                for (int i = 0; i < Params.Count; i++)
                {
                    switch (Params.Keys[i])
                    {
                        case "order_id":
                            // Replace removes every "RB" in the value, not only a prefix: "RB1024"
                            // becomes "1024". The session comparison in Page_Load uses this
                            // stripped value.
                            objPaymentDto.order_id = Convert.ToString(Params[i].Replace("RB", ""));
                            break;
                        case "tracking_id":
                            objPaymentDto.tracking_id = Convert.ToString(Params[i]);
                            break;
                        case "bank_ref_no":
                            objPaymentDto.bank_ref_no = Convert.ToString(Params[i]);
                            break;
                        case "order_status":
                            objPaymentDto.order_status = Convert.ToString(Params[i]);
                            break;
                        case "failure_message":
                            objPaymentDto.failure_message = Convert.ToString(Params[i]);
                            break;
                        case "payment_mode":
                            objPaymentDto.payment_mode = Convert.ToString(Params[i]);
                            break;
                        case "card_name":
                            objPaymentDto.card_name = Convert.ToString(Params[i]);
                            break;
                        case "status_code":
                            objPaymentDto.status_code = Convert.ToString(Params[i]);
                            break;

                        case "status_message":
                            objPaymentDto.status_message = Convert.ToString(Params[i]);
                            break;
                        case "amount":
                            objPaymentDto.PaidAmount = Convert.ToString(Params[i]);
                            break;
                        // merchant_param1, 2, 3 and 5 carry the transaction type, payment app,
                        // booking id and invoice id that were sent to the gateway with the request
                        // and come back unchanged.
                        case "merchant_param1":
                            objPaymentDto.TransactionType = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param2":
                            objPaymentDto.PaymentApp = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param3":
                            objPaymentDto.BookingId = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param5":
                            objPaymentDto.InvoiceId = Convert.ToString(Params[i]);
                            break;
                        default:
                            break;
                    }
                }

                return objPaymentDto;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the PropertyDto as JSON to DuePaymentTransactionCompletion and deserializes the
        /// reply with Json.NET. On any exception it logs the error with the order id and returns a
        /// fresh DTO whose Message is "Failed", so callers never see an exception from here.
        /// </summary>
        public RaldeVia.DataTransferObject.PaymentResponseDto SaveCheckinAndMonthlyDuePayments(RaldeVia.DataTransferObject.PropertyDto objPropertyDto)
        {
            RaldeVia.DataTransferObject.PaymentResponseDto objResponseDto = new RaldeVia.DataTransferObject.PaymentResponseDto();
            try
            {
                string baseURI = Global.apiBaseUrl + "/CRMapi/PropertyCRM/DuePaymentTransactionCompletion";
                Uri uri = new Uri(baseURI);
                string postData = JsonConvert.SerializeObject(objPropertyDto);
                var httpClientHandler = new HttpClientHandler();
                // With GZip and Deflate enabled, a compressed API reply is decompressed before
                // ReadAsStringAsync reads it.
                if (httpClientHandler.SupportsAutomaticDecompression)
                {
                    httpClientHandler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                using HttpClient client = new HttpClient(httpClientHandler);
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");
                // .Result blocks the request thread until the reply arrives. The HTTP status is
                // not inspected: whatever body comes back is deserialized, and a body that does
                // not parse throws into the catch.
                var response = client.PostAsync(uri, httpContent).Result.Content.ReadAsStringAsync().Result;
                objResponseDto = JsonConvert.DeserializeObject<RaldeVia.DataTransferObject.PaymentResponseDto>(response.ToString());
                return objResponseDto;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "RentDueResponseHandler.SaveCheckinAndMonthlyDuePayments(order_id: " + objPropertyDto.order_id + ")");
                objResponseDto.Message = "Failed";
                return objResponseDto;
            }
        }


        /// <summary>
        /// Same flow as SaveCheckinAndMonthlyDuePayments, but it posts to
        /// ReservePaymentTransactionCompletion. It deserializes with JavaScriptSerializer into the
        /// simpler Response type.
        /// </summary>
        public RaldeVia.DataTransferObject.Response SaveReservationPayments(RaldeVia.DataTransferObject.PropertyDto objPropertyDto)
        {
            RaldeVia.DataTransferObject.Response objResponseDto = new RaldeVia.DataTransferObject.Response();
            try
            {
                string baseURI = Global.apiBaseUrl + "/CRMapi/PropertyCRM/ReservePaymentTransactionCompletion";
                Uri uri = new Uri(baseURI);
                string postData = JsonConvert.SerializeObject(objPropertyDto);
                var httpClientHandler = new HttpClientHandler();
                if (httpClientHandler.SupportsAutomaticDecompression)
                {
                    httpClientHandler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                using HttpClient client = new HttpClient(httpClientHandler);
                JavaScriptSerializer ser = new JavaScriptSerializer();
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");
                var response = client.PostAsync(uri, httpContent).Result.Content.ReadAsStringAsync().Result;
                objResponseDto = (RaldeVia.DataTransferObject.Response)ser.Deserialize(response, typeof(RaldeVia.DataTransferObject.Response));
                return objResponseDto;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "RentDueResponseHandler.SaveReservationPayments(order_id: " + objPropertyDto.order_id + ")");
                objResponseDto.Message = "Failed";
                return objResponseDto;
            }
        }
    }
}
