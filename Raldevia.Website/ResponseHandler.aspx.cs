/*
 * Handles the payment gateway's encrypted callback for reservation payments and shows a
 * confirmation. Decryption, key/value parsing, BindDtoObjects and the session order-id check work
 * as in the due-payment handler; InvoiceCode from merchant_param4 is also carried over. For
 * TransactionType "1", SaveReservationPayments posts the PropertyDto to the CRM API. The returned
 * booking data fills the confirmation labels and a dashboard link carrying the encrypted booking
 * id. The customer details in Session are also updated to the reservation status. Any other
 * transaction type, or a reply whose Message is not "success", sends the user to the cancellation
 * page with a code naming the cause.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using CCA.Util;
using Newtonsoft.Json;
using Pritevik.RaldeViaAdmin;
using System.Net;

namespace Raldevia.Website
{
    public partial class ResponseHandler : System.Web.UI.Page
    {
        #region Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The body runs only when the request is not a postback of this page's own form.
                if(!IsPostBack)
                {
                // Redirect with false leaves the response open, so the explicit return is what
                // stops processing.
                if (Request.Form["encResp"] == null)
                {
                    lblHeader.Text = "PAYMENT FAILED";
                    Response.Redirect("/pay/cancellation.aspx?act=encResp",false);
                    return;
                }
                string workingKey = Global.PaymentGateWay.CCAvenue.WorkingKey;
                CCACrypto objccaCrypto = new CCACrypto();
                string encResponse = objccaCrypto.Decrypt(Request.Form["encResp"], workingKey);
                NameValueCollection Params = new NameValueCollection();
                string[] segments = encResponse.Split('&');
                foreach (string seg in segments)
                {
                    // "order_id=RB55" splits into the key "order_id" and the value "RB55". A
                    // repeated key accumulates as comma-joined values in the NameValueCollection.
                    string[] parts = seg.Split('=');
                    if (parts.Length > 0)
                    {
                        string Key = parts[0].Trim();
                        string Value = parts[1].Trim();
                        Params.Add(Key, Value);
                    }
                }

                RaldeVia.DataTransferObject.PaymentDto objPaymentDto = BindDtoObjects(Params);
                // PaymentApp 2 or 3 bypasses the order check below. A missing merchant_param2
                // converts to 0 and does not.
                var IsMigration = Convert.ToInt32(objPaymentDto.PaymentApp) == 2 || Convert.ToInt32(objPaymentDto.PaymentApp) == 3;
                // The check is skipped when the session has no order id. A mismatch clears both
                // session keys and redirects with act=oid.
                if (!IsMigration && Session["order_id"] != null && objPaymentDto.order_id != Session["order_id"].ToString())
                {
                    Session["order_id"] = null;
                    Session["PaymentURL"] = null;
                    Response.Redirect("/pay/cancellation.aspx?act=oid", false);
                    return;
                }
                RaldeVia.DataTransferObject.PropertyDto objPropertyDto = new RaldeVia.DataTransferObject.PropertyDto();
                objPropertyDto.ADCReceiptNumber = objPaymentDto.bank_ref_no;
                objPropertyDto.PaymentApp = Convert.ToInt32(objPaymentDto.PaymentApp);
                objPropertyDto.payment_mode = objPaymentDto.payment_mode;
                objPropertyDto.order_id = objPaymentDto.order_id;
                // Missing numeric fields convert to 0. Non-numeric text throws, is caught by the
                // outer catch, and its message is shown in lblInformation.
                objPropertyDto.PaidAmount = Convert.ToDecimal(objPaymentDto.PaidAmount);
                objPropertyDto.order_status = objPaymentDto.order_status;
                objPropertyDto.tracking_id = objPaymentDto.tracking_id;
                objPropertyDto.card_name = objPaymentDto.card_name;
                objPropertyDto.status_code = objPaymentDto.status_code;
                objPropertyDto.failure_message = objPaymentDto.failure_message;
                objPropertyDto.status_message = objPaymentDto.status_message;
                long InvoiceId = Convert.ToInt64(objPaymentDto.InvoiceId);
                objPropertyDto.InvoiceId = InvoiceId;
                long BookingId = Convert.ToInt64(objPaymentDto.BookingId);
                objPropertyDto.BookingID = BookingId;
                // InvoiceCode comes from merchant_param4, which only this handler's BindDtoObjects
                // maps.
                objPropertyDto.InvoiceCode = objPaymentDto.InvoiceCode;
                
               // To store the payment details
               if (objPaymentDto.TransactionType == "1") {
                    RaldeVia.DataTransferObject.PaymentResponseDto objsaveData = SaveReservationPayments(objPropertyDto);
                    if (objsaveData.Message.ToLower() == "success")
                    {
                        // A failure while filling the details, such as a missing Data object in
                        // the reply, hides the details block and the check-in button instead of
                        // failing the page. The payment has already been saved at this point.
                        try{
                            // The booking id is encrypted before it goes into the dashboard link's
                            // query string and into the session customer details.
                            string bookingID = new Cryptography().Encrypt(objPropertyDto.BookingID.ToString());
                            lblRoom.Text = objsaveData.Data.RoomName;
                            lblPropertyName.Text = objsaveData.Data.PropertyName;
                            // The paid amount and the other figures are shown without decimals:
                            // 2500.75 is displayed as "2,501".
                            lblPaidAmount.Text = INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);

                            anLiveWebsiteCheckInURL.Attributes["href"] = Global.websiteURL + "dashboard?rid=" + bookingID;
                            lblDeposit.Text = INRDisplayFormat(objsaveData.Data.Advance.ToString(), false);
                            // A LockinPeriod of 1 or less uses the singular: 1 gives "1 month", 0
                            // gives "0 month", and 6 gives "6 months".
                            lbllockinperiod.Text = (objsaveData.Data.LockinPeriod <= 1 ? Convert.ToString(objsaveData.Data.LockinPeriod) + " month" : Convert.ToString(objsaveData.Data.LockinPeriod) + " months");
                            lblSharingType.Text = objsaveData.Data.RoomType;

                            // SalesPrice is passed to INRDisplayFormat as it is, and
                            // Convert.ToDecimal parses it there, so non-numeric text throws into
                            // the inner catch.
                            lblRent.Text=  INRDisplayFormat(objsaveData.Data.SalesPrice, false);

                            lblTotalRent.Text = INRDisplayFormat(objsaveData.Data.TotalAmount.ToString(), false);

                            // customer Details mapping
                            if (Session["CustomerDetails"] != null)
                            {
                                 // The session CustomerDto is changed and then stored back under
                                 // the same key. Later pages reading "CustomerDetails" see the
                                 // reservation status and the encrypted booking id.
                                 RaldeVia.DataTransferObject.CustomerDto objCustomerDto = (RaldeVia.DataTransferObject.CustomerDto)Session["CustomerDetails"];
                                 objCustomerDto.BookingStatusId = (int)pg.CommonPG.BookingStatus.Reservation;
                                 objCustomerDto.BookingID = bookingID;
                                 Session["CustomerDetails"] = objCustomerDto;
                            }
                        } catch{
                            
                            DetailsContainer.Visible=false;
                            checkinbuttonholder.Visible=false;
                        }
                       
                    }
                    else
                    {
                        Session["PaymentURL"] = null;
                        lblHeader.Text = "PAYMENT FAILED";
                        // A failed save redirects with act=api1. Because the redirect passes
                        // false, the method continues, but nothing after it in this branch runs.
                        Response.Redirect("/pay/cancellation.aspx?act=api1",false);
                    }
                }
                else {
                       // Only TransactionType "1" is processed here. Every other type is sent to
                       // the cancellation page with act=tt1, and no save call is made.
                       Session["PaymentURL"] = null;
                       Response.Redirect("/pay/cancellation.aspx?act=tt1",false);
                    }
            }
        }
            catch (Exception ex)
            {
                // Exceptions from decryption, parsing, conversion or the non-detail steps are
                // shown in lblInformation with the error style.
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
            // Each known key is copied into its DTO field, and keys not listed are ignored. Unlike
            // the due-payment handler, merchant_param4 is mapped here, to InvoiceCode.
            RaldeVia.DataTransferObject.PaymentDto objPaymentDto = new RaldeVia.DataTransferObject.PaymentDto();
            try
            {
                for (int i = 0; i < Params.Count; i++)
                {
                    switch (Params.Keys[i])
                    {
                        case "order_id":
                            // Every "RB" in the order id is removed: "RB1024" becomes "1024". This
                            // stripped value is what Page_Load compares with the session.
                            objPaymentDto.order_id = Convert.ToString(Params[i]).Replace("RB", "");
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
                        case "merchant_param1":
                            objPaymentDto.TransactionType = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param2":
                            objPaymentDto.PaymentApp = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param3":
                            objPaymentDto.BookingId = Convert.ToString(Params[i]);
                            break;
                        case "merchant_param4":
                            objPaymentDto.InvoiceCode= Convert.ToString(Params[i]);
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
        /// Posts the PropertyDto as JSON to ReservePaymentTransactionCompletion and deserializes
        /// the reply with Json.NET into a PaymentResponseDto, whose Data feeds the confirmation
        /// labels. Any exception is logged with the order id and returned as Message "Failed".
        /// </summary>
        public RaldeVia.DataTransferObject.PaymentResponseDto SaveReservationPayments(RaldeVia.DataTransferObject.PropertyDto objPropertyDto)
        {
              RaldeVia.DataTransferObject.PaymentResponseDto objResponseDto = new RaldeVia.DataTransferObject.PaymentResponseDto();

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
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");
                // The call blocks on .Result. The HTTP status is not checked, so any body is
                // deserialized, and one that does not parse lands in the catch.
                var response = client.PostAsync(uri, httpContent).Result.Content.ReadAsStringAsync().Result;
                objResponseDto = JsonConvert.DeserializeObject<RaldeVia.DataTransferObject.PaymentResponseDto>(response.ToString());
                return objResponseDto;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "ResponseHandler.SaveReservationPayments(order_id: " + objPropertyDto.order_id + ")");
                objResponseDto.Message = "Failed";
                return objResponseDto;
            }
        }
        #endregion

        /// <summary>
        /// Formats a number with the hi-IN culture's grouping: 1234567 with IsDecimal true gives
        /// "12,34,567.00", and with false it is rounded to "12,34,567". Conversion errors, such as
        /// non-numeric text, reach the caller.
        /// </summary>
        public string INRDisplayFormat(object Value, bool IsDecimal = true)
        {
            try
            {
                System.Globalization.CultureInfo MyIndianCulture = System.Globalization.CultureInfo.CreateSpecificCulture("hi-IN");
                if (IsDecimal)
                {
                    return Convert.ToDecimal(Value).ToString("#,##0.00", MyIndianCulture);
                }
                else
                {
                    return Convert.ToDecimal(Value).ToString("#,##0", MyIndianCulture);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
