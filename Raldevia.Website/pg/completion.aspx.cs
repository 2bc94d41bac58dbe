/*
 * Finishes a payment-gateway round trip when the gateway posts back to this page, turning the
 * stored payment record into a confirmation screen or a redirect to the cancellation page.
 * Page_Load checks the posted status, may mark zero-amount transfers as paid, and reloads the
 * stored reference row by order id. A row with a CorporateId is handed on to the corporate site.
 * Otherwise its columns are copied into a PropertyDto and the row's Source value picks one
 * handler. Most handlers post that DTO as JSON to a backend API, then show one result section and
 * update the CustomerDetails session object. Amounts go through INRDisplayFormat.
 */
using Raldevia.BusinessObjects;
using RaldeVia.DataTransferObject;
using Newtonsoft.Json;
using Pritevik.RaldeViaAdmin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Raldevia.Website.pg
{
    public partial class completion : CommonPG
    {
        /// <summary>
        /// Runs only on the first GET/POST of the page, not on postbacks. Every failure inside is
        /// caught by the outer handler and logged with the posted order_id, so the user sees
        /// whatever sections were visible when the exception happened.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Only a posted order_id together with order_status_id "2" continues. Any
                    // other status, or no order_id, goes to the cancellation page instead.
                    if (Request.Form["order_id"] != null && Request.Form["order_status_id"].ToString() == "2")
                    {
                        // objPropertyDto collects the stored row's fields and is the request body
                        // for the backend completion APIs. paymentDto carries just the order id
                        // for the lookups, plus status fields in the zero-amount case.
                        PropertyDto objPropertyDto = new PropertyDto();
                        PaymentDto paymentDto = new PaymentDto();
                        paymentDto.order_id = Request.Form["order_id"];
                        DataTable dt;
                        // Because of short-circuit evaluation the reference lookup runs only when
                        // amountType is "2". If the stored Amount for that order is zero, no money
                        // went through the gateway, so the record is marked successful here. For
                        // order "A17" the transaction id becomes "A17" and bank_ref_no becomes
                        // "Transfer - A17". Rows[0] assumes the order exists.
                        if (Request.Form["amountType"] != null && Request.Form["amountType"].ToString() == "2" && Convert.ToDecimal((new PaymentGatewayBo().PaymentGateWay_References_GetByOrderId(paymentDto).Data as DataTable).Rows[0]["Amount"]) == 0)
                        {
                            paymentDto.order_status_id = (int)PaymentStatus.SUCCESS;
                            paymentDto.order_status = PaymentStatus.SUCCESS.ToString();
                            paymentDto.transaction_id = paymentDto.order_id;
                            paymentDto.bank_ref_no = "Transfer - " + paymentDto.order_id;
                            paymentDto.isVerifiedResponse = true;
                            // The status update is followed by a tracking insert. If either call
                            // throws, the payment is treated as failed and the rest of Page_Load
                            // is skipped.
                            try
                            {
                                PaymentGatewayBo bo = new PaymentGatewayBo();
                                bo.PaymentGateWay_References_UpdateStatusByOrderId(paymentDto);
                                bo.PaymentGateWay_Tracking_Insert(paymentDto);
                            }
                            catch (Exception)
                            {
                                lblRentdueSectionHeader.Text = "PAYMENT FAILED";
                                // Passing false lets the response finish instead of aborting the
                                // thread, so the explicit return is what stops further processing.
                                Response.Redirect("/pg/cancellation.aspx?act=encResp", false);
                                return;
                            }
                        }
                        // The row is read again after any zero-amount update so that Status and
                        // bank_ref_no reflect the values just written. An empty result leaves the
                        // page with its default sections.
                        dt = new PaymentGatewayBo().PaymentGateWay_References_GetByOrderId(paymentDto).Data as DataTable;
                        if (dt.Rows.Count > 0)
                        {
                            DataRow row = dt.Rows[0];
                            // A non-empty CorporateId means this order belongs to the corporate
                            // site. All local result sections are hidden and a loader is shown.
                            // The key fields are then re-posted to the corporate completion page,
                            // using the row's source as the frm query value.
                            if(!string.IsNullOrEmpty(row["CorporateId"].ToString()))
                            {
                                RentdueSection.Visible = CheckinSection.Visible = EbBillSection.Visible = ReservationSection.Visible = DetailsContainer.Visible = checkinbuttonholder.Visible = false;
                                dvloader.Visible = true;
                                Hashtable hsPost = new Hashtable();
                                hsPost.Add("order_id", paymentDto.order_id);
                                hsPost.Add("productinfo", row["source"]);
                                hsPost.Add("order_status_id", Request.Form["order_status_id"]);
                                hsPost.Add("order_status", row["order_status"]);
                                hsPost.Add("CorporateId", row["CorporateId"]);
                                // PreparePOSTForm receives the field table and target URL, and its
                                // returned markup is appended to the page as a literal control.
                                // The return skips all local completion handling for this order.
                                Page.Controls.Add(new LiteralControl(new CommonPG().PreparePOSTForm(hsPost, Global.corporateURL + "/pg/completion.aspx?frm=" + row["source"])));
                                return;
                            }
                            // From here on the row's columns map onto the DTO sent to the backend.
                            // Convert calls throw on malformed values, which lands in the outer
                            // catch.
                            objPropertyDto.ADCReceiptNumber = row["bank_ref_no"].ToString();
                            objPropertyDto.PaymentApp = Convert.ToInt32(row["Parm2"].ToString());
                            objPropertyDto.payment_mode = row["payment_mode"].ToString();
                            objPropertyDto.order_id = row["OrderId"].ToString();
                            objPropertyDto.PaidAmount = Convert.ToDecimal(row["Amount"].ToString());
                            objPropertyDto.order_status = row["Status"].ToString().ToLower();
                            objPropertyDto.tracking_id = row["tracking_id"].ToString();
                            objPropertyDto.card_name = row["card_name"].ToString();
                            objPropertyDto.status_code = row["status_code"].ToString();
                            objPropertyDto.failure_message = row["failure_message"].ToString();
                            objPropertyDto.status_message = row["status_message"].ToString();
                            objPropertyDto.Source = row["Source"].ToString();
                            // The same transaction_date is kept in two formats. PaymentDate uses
                            // the sortable 24-hour "yyyy-MM-dd HH:mm:ss" pattern for the API, and
                            // Date uses "dd-MMM-yyyy hh:mm tt" for on-screen display in the
                            // offline and food sections.
                            objPropertyDto.PaymentDate = Convert.ToDateTime(row["transaction_date"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objPropertyDto.PgId = row["Id"].ToString();
                            objPropertyDto.Date = Convert.ToDateTime(row["transaction_date"]).ToString("dd-MMM-yyyy hh:mm tt");
                            // The generic Parm3 to Parm7 columns are optional. An empty value
                            // leaves the DTO property at its default, and a non-empty one must
                            // parse as a number. Parm3 also goes into the hidden booking id field
                            // on the page.
                            if (!string.IsNullOrEmpty(row["Parm3"].ToString()))
                            {
                                hdnBookingId.Value = row["Parm3"].ToString();
                                objPropertyDto.BookingID = Convert.ToInt64(row["Parm3"].ToString());
                            }
                            if (!string.IsNullOrEmpty(row["Parm5"].ToString()))
                            {
                                objPropertyDto.InvoiceId = Convert.ToInt64(row["Parm5"].ToString());
                            }
                            if (!string.IsNullOrEmpty(row["Parm6"].ToString()))
                            {
                                objPropertyDto.ReservationAmountType = Convert.ToInt32(row["Parm6"].ToString());
                            }
                            if (!string.IsNullOrEmpty(row["Parm7"].ToString()))
                            {
                                objPropertyDto.InvoiceType = Convert.ToInt32(row["Parm7"].ToString());
                            }
                            // Source is matched case-insensitively through ToUpper. A source that
                            // matches no case falls to default and the page renders without any
                            // result section being switched on.
                            switch (objPropertyDto.Source.ToString().ToUpper())
                            {
                                // Parm4 means different things per source. For CHECKIN it fills
                                // BookingFrom, while RESERVATION and EBBILL read it as
                                // InvoiceCode.
                                case "CHECKIN":
                                    if (!string.IsNullOrEmpty(row["Parm4"].ToString()))
                                    {
                                        objPropertyDto.BookingFrom = row["Parm4"].ToString();
                                    }
                                    // IsRent is the flag CheckInAndRentDue uses to choose between
                                    // the check-in display (0) and the rent-due display (1).
                                    objPropertyDto.IsRent = 0;
                                    CheckInAndRentDue(objPropertyDto);
                                    break;
                                case "RENTDUE":
                                    objPropertyDto.IsRent = 1;
                                    CheckInAndRentDue(objPropertyDto);
                                    break;
                                case "RESERVATION":
                                    if (!string.IsNullOrEmpty(row["Parm4"].ToString()))
                                    {
                                        objPropertyDto.InvoiceCode = row["Parm4"].ToString();
                                    }
                                    ReservationPayments(objPropertyDto);
                                    break;
                                // Transfers take their dates, target room and coupon from
                                // dedicated columns rather than the Parm fields. CouponId is set
                                // explicitly to 0 when the column is empty.
                                case "TRANSFER":
                                    if (!string.IsNullOrEmpty(row["CheckInDate"].ToString()))
                                    {
                                        objPropertyDto.BookingFrom = row["CheckInDate"].ToString();
                                    }
                                    if (!string.IsNullOrEmpty(row["CheckOutDate"].ToString()))
                                    {
                                        objPropertyDto.CheckoutFrom = row["CheckOutDate"].ToString();
                                    }
                                    if (!string.IsNullOrEmpty(row["TransferRoomId"].ToString()))
                                    {
                                        objPropertyDto.RoomID = Convert.ToInt64(row["TransferRoomId"].ToString());
                                    }
                                    if (!string.IsNullOrEmpty(row["CheckOutDate"].ToString()))
                                    {
                                        objPropertyDto.CheckOutDate = Convert.ToString(row["CheckOutDate"].ToString());
                                    }
                                    if (!string.IsNullOrEmpty(row["CouponId"].ToString()))
                                    {
                                        objPropertyDto.CouponId = Convert.ToInt64(row["CouponId"].ToString());
                                    }
                                    else
                                    {
                                        objPropertyDto.CouponId = 0;
                                    }
                                    // BookingIP is set to the same fixed literal for every
                                    // transfer before the DTO is posted.
                                    objPropertyDto.BookingIP = "::2P";
                                    TransferPayments(objPropertyDto);
                                    break;
                                case "EBBILL":
                                    if (!string.IsNullOrEmpty(row["Parm4"].ToString()))
                                    {
                                        objPropertyDto.InvoiceCode = row["Parm4"].ToString();
                                    }
                                    EbBillPayments(objPropertyDto);
                                    break;
                                case "OFFLINE":
                                    OfflinePayments(objPropertyDto);
                                    break;
                                case "FOODGASM":
                                    FoodPayments(objPropertyDto);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        lblRentdueSectionHeader.Text = "PAYMENT FAILED";
                        Response.Redirect("/pg/cancellation.aspx?act=encResp", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.Page_Load(order_id: " + Request.Form["order_id"] + ")");
            }
        }

        /// <summary>
        /// Posts the reservation to the backend and shows the result. A reply message of "success"
        /// (any case) leads to a confirmation view. Any other reply, including the "Failed" that
        /// SaveReservationPayments returns on its own errors, clears PaymentURL and redirects to
        /// cancellation.
        /// </summary>
        private void ReservationPayments(PropertyDto objPropertyDto)
        {
            try
            {
                PaymentResponseDto objOperationDetails = SaveReservationPayments(objPropertyDto);
                if (objOperationDetails.Message.ToLower() == "success")
                {
                    try
                    {
                        // The booking id is encrypted before it goes into dashboard links and the
                        // session, so the raw numeric id is not exposed in URLs.
                        string bookingid = new Cryptography().Encrypt(objPropertyDto.BookingID.ToString());

                        // ReservationAmountType 2 or 4 is shown like a completed check-in, with
                        // the check-in section, a move-in link and booking status Booked. Every
                        // other type is shown as a reservation.
                        if (objPropertyDto.ReservationAmountType == 2 || objPropertyDto.ReservationAmountType == 4)
                        {
                            lblCheckinSectionPaidAmount.Text = INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                            lblCheckinSectionTotalRent.Text = INRDisplayFormat(objOperationDetails.Data.TotalAmount.ToString(), false);
                            lblCheckinSectionRoom.Text = objOperationDetails.Data.RoomName;
                            lblCheckinSectionPropertyName.Text = objOperationDetails.Data.PropertyName;
                            lblCheckinSectionDeposit.Text = INRDisplayFormat(objOperationDetails.Data.Advance.ToString(), false);
                            // The unit is plural only above one. A LockinPeriod of 3 shows "3
                            // months", while 1 or 0 shows "1 month" or "0 month".
                            lblCheckinSectionlockinperiod.Text = (objOperationDetails.Data.LockinPeriod > 1) ? objOperationDetails.Data.LockinPeriod + " months" : objOperationDetails.Data.LockinPeriod + " month";
                            lblCheckinSectionSharingType.Text = objOperationDetails.Data.RoomType;
                            lblCheckinSectionRent.Text = INRDisplayFormat(objOperationDetails.Data.SalesPrice.ToString(), false);
                            ancmovein.Attributes.Add("href", "/dashboard?movein=" + bookingid);
                            CheckinSection.Visible = true;
                            ReservationSection.Visible = RentdueSection.Visible = EbBillSection.Visible = TransferDetailsContainer.Visible = false;
                            // The session customer object is updated only if one exists. Writing
                            // it back to Session keeps later pages in this session aware of the
                            // new booking status.
                            if (Session["CustomerDetails"] != null)
                            {
                                CustomerDto objCustomerDto = (CustomerDto)Session["CustomerDetails"];
                                objCustomerDto.BookingStatusId = (int)BookingStatus.Booked;
                                Session["CustomerDetails"] = objCustomerDto;
                            }
                        }
                        else
                        {
                            // Type 1 gets the plain "Amount paid" caption. Every other non-2/4
                            // type is labelled as a reservation amount.
                            if (objPropertyDto.ReservationAmountType == 1)
                            {
                                liAmountPaidCaptions.InnerText = "Amount paid: Rs." + INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                            }
                            else
                            {
                                liAmountPaidCaptions.InnerText = "Reservation amount paid: Rs." + INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                            }
                            lblReservationSectionRoom.Text = objOperationDetails.Data.RoomName;
                            lblReservationSectionPropertyName.Text = objOperationDetails.Data.PropertyName;
                            anLiveWebsiteCheckInURL.Attributes["href"] = Global.websiteURL + "dashboard?rid=" + bookingid;
                            lblReservationSectionDeposit.Text = INRDisplayFormat(objOperationDetails.Data.Advance.ToString(), false);
                            lblReservationSectionlockinperiod.Text = (objOperationDetails.Data.LockinPeriod > 1) ? objOperationDetails.Data.LockinPeriod + " months" : objOperationDetails.Data.LockinPeriod + " month";
                            lblReservationSectionSharingType.Text = objOperationDetails.Data.RoomType;
                            lblReservationSectionRent.Text = INRDisplayFormat(objOperationDetails.Data.SalesPrice, false);
                            lblReservationSectionTotalRent.Text = INRDisplayFormat(objOperationDetails.Data.TotalAmount.ToString(), false);
                            ReservationSection.Visible = true;
                            // The co-tenant section and its accept link depend on
                            // IsCoTenantAvailable from the API. Without a co-tenant the link
                            // points to the site root.
                            CoTenantSection.Visible = objOperationDetails.Data.IsCoTenantAvailable;
                            ancCotenantAccept.HRef = objOperationDetails.Data.IsCoTenantAvailable ? "/dashboard?addcotenant=" + bookingid : "/";
                            RentdueSection.Visible = CheckinSection.Visible = EbBillSection.Visible = TransferDetailsContainer.Visible = false;
                            if (Session["CustomerDetails"] != null)
                            {
                                CustomerDto objCustomerDto = (CustomerDto)Session["CustomerDetails"];
                                objCustomerDto.BookingStatusId = (int)BookingStatus.Reservation;
                                objCustomerDto.BookingID = bookingid;
                                objCustomerDto.IsCoTenantAvailable = objOperationDetails.Data.IsCoTenantAvailable;
                                Session["CustomerDetails"] = objCustomerDto;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "pg.completion.ReservationPayments(order_id: " + Request.Form["order_id"] + ")");
                        DetailsContainer.Visible = false;
                        checkinbuttonholder.Visible = false;
                        return;
                    }
                }
                else
                {
                    Session["PaymentURL"] = null;
                    lblCheckinSectionHeader.Text = "PAYMENT FAILED";
                    // With false the response is not ended immediately. The method then returns
                    // normally, so nothing after this branch runs anyway.
                    Response.Redirect("/pg/cancellation.aspx?frm=ReservationPayments", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.ReservationPayments(order_id: " + Request.Form["order_id"] + ")");
            }
        }
        /// <summary>
        /// Saves a check-in or monthly-rent payment through the backend and shows the matching
        /// section. If the reply message is not "success", neither branch runs and no section is
        /// switched on or redirect issued here.
        /// </summary>
        private void CheckInAndRentDue(PropertyDto objPropertyDto)
        {
            try
            {
                PaymentResponseDto objOperationDetails = SaveCheckinAndMonthlyDuePayments(objPropertyDto);
                if (objOperationDetails.Message.ToLower() == "success")
                {
                    // IsRent 0 is set by Page_Load for CHECKIN and leads to the check-in summary.
                    // IsRent 1 is set for RENTDUE and leads to the rent-due section.
                    if (objPropertyDto.IsRent == 0)
                    {
                        string encryptedBookingId = new Cryptography().Encrypt(objOperationDetails.Data.BookingID.ToString());
                        CheckinSection.Visible = true;
                        ReservationSection.Visible = RentdueSection.Visible = EbBillSection.Visible = FoodGasmSection.Visible = false;
                        lblCheckinSectionPaidAmount.Text = INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                        lblCheckinSectionTotalRent.Text = INRDisplayFormat(objOperationDetails.Data.TotalAmount.ToString(), false);
                        lblCheckinSectionRoom.Text = objOperationDetails.Data.RoomName;
                        lblCheckinSectionPropertyName.Text = objOperationDetails.Data.PropertyName;
                        lblCheckinSectionDeposit.Text = INRDisplayFormat(objOperationDetails.Data.Advance.ToString(), false);
                        lblCheckinSectionlockinperiod.Text = (objOperationDetails.Data.LockinPeriod > 1) ? objOperationDetails.Data.LockinPeriod + " months" : objOperationDetails.Data.LockinPeriod + " month";
                        lblCheckinSectionSharingType.Text = objOperationDetails.Data.RoomType;
                        lblCheckinSectionRent.Text = INRDisplayFormat(objOperationDetails.Data.SalesPrice.ToString(), false);
                        // The move-in link carries the encrypted BookingID returned by the API,
                        // not the Parm3 value read in Page_Load.
                        ancmovein.Attributes.Add("href", "/dashboard?movein=" + encryptedBookingId);
                        if (Session["CustomerDetails"] != null)
                        {
                            CustomerDto objCustomerDto = (CustomerDto)Session["CustomerDetails"];
                            objCustomerDto.BookingStatusId = (int)BookingStatus.Booked;
                            Session["CustomerDetails"] = objCustomerDto;
                        }
                    }
                    else
                    {
                        // The cancel-notice link appears only when another page left the
                        // forcancelnotice session flag set. Otherwise the link is hidden.
                        if (Session["forcancelnotice"] != null)
                        {
                            string encryptedBookingId = new Cryptography().Encrypt(objOperationDetails.Data.BookingID.ToString());
                            ancCancelNotice.Attributes.Add("href", "/dashboard?cancelnotice=" + encryptedBookingId);
                        }
                        else
                        {
                            ancCancelNotice.Visible = false;
                        }
                        // The flag is consumed here, so a later rent payment in the same session
                        // hides the link unless the flag is set again.
                        Session["forcancelnotice"] = null;
                        Session.Remove("forcancelnotice");
                        RentdueSection.Visible = true;
                        ReservationSection.Visible = CheckinSection.Visible = EbBillSection.Visible = TransferDetailsContainer.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.CheckInAndRentDue(order_id: " + Request.Form["order_id"] + ")");
            }
        }


        /// <summary>
        /// Saves a room transfer through the backend. On success it shows the transfer summary and
        /// marks the session customer as Booked with the encrypted booking id. A non-success reply
        /// redirects to cancellation.
        /// </summary>
        private void TransferPayments(PropertyDto objPropertyDto)
        {
            try
            {
                PaymentResponseDto objOperationDetails = SaveTransferBooking(objPropertyDto);
                if (objOperationDetails.Message.ToLower() == "success")
                {
                    try
                    {
                        string encryptedBookingId = new Cryptography().Encrypt(objOperationDetails.Data.BookingID.ToString());

                        TransferSection.Visible = true;
                        lblTransferSectionPaidAmount.Text = INRDisplayFormat(objPropertyDto.PaidAmount.ToString(), false);
                        lblTransferSectionTotalRent.Text = INRDisplayFormat(objOperationDetails.Data.TotalAmount.ToString(), false);
                        lblTransferSectionRoom.Text = objOperationDetails.Data.RoomName;
                        lblTransferSectionPropertyName.Text = objOperationDetails.Data.PropertyName;
                        lblTransferSectionDeposit.Text = INRDisplayFormat(objOperationDetails.Data.Advance.ToString(), false);
                        // The transfer lock-in period is shown as the API's LockinPeriodDays text,
                        // without the month pluralisation used in the other sections.
                        lblTransferSectionlockinperiod.Text = objOperationDetails.Data.LockinPeriodDays;
                        lblTransferSectionSharingType.Text = objOperationDetails.Data.RoomType;
                        lblTransferSectionRent.Text = INRDisplayFormat(objOperationDetails.Data.SalesPrice.ToString(), false);
                        ancTransfermovein.Attributes.Add("href", "/dashboard?movein=" + encryptedBookingId);

                        if (Session["CustomerDetails"] != null)
                        {
                            CustomerDto objCustomerDto = (CustomerDto)Session["CustomerDetails"];
                            objCustomerDto.BookingStatusId = (int)BookingStatus.Booked;
                            objCustomerDto.BookingID = encryptedBookingId;
                            Session["CustomerDetails"] = objCustomerDto;
                        }

                        TransferDetailsContainer.Visible = true;

                        CheckinSection.Visible = ReservationSection.Visible = RentdueSection.Visible = EbBillSection.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "pg.completion.TransferPayments(order_id: " + Request.Form["order_id"] + ")");
                        TransferDetailsContainer.Visible = false;
                        return;
                    }
                }
                else
                {
                    Session["PaymentURL"] = null;
                    lblCheckinSectionHeader.Text = "PAYMENT FAILED";
                    Response.Redirect("/pg/cancellation.aspx?frm=TransferPayments", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.TransferPayments(order_id: " + Request.Form["order_id"] + ")");
            }
        }
        /// <summary>
        /// Serialises the DTO to JSON and POSTs it to the due/check-in completion endpoint,
        /// accepting gzip or deflate responses. It waits synchronously for the reply and
        /// deserialises it into a PaymentResponseDto. Any exception, such as a network error or a
        /// non-JSON body, is logged and turned into a result whose Message is "Failed", so the
        /// caller takes its failure path instead of seeing the exception.
        /// </summary>
        public PaymentResponseDto SaveCheckinAndMonthlyDuePayments(PropertyDto objPropertyDto)
        {
            PaymentResponseDto objOperationDetails = new PaymentResponseDto();
            try
            {
                Uri ApiUri = new Uri(Global.apiBaseUrl + "/api/PaymentGateway/DueCheckInPaymentTransactionCompletion");
                string serializedResult = JsonConvert.SerializeObject(objPropertyDto);
                HttpClientHandler handler = new HttpClientHandler();
                // Decompression is set only when the handler supports it, so compressed API
                // replies are inflated before ReadAsStringAsync reads them.
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                }
                using HttpClient httpClient = new HttpClient(handler);
                StringContent data_ = new StringContent(serializedResult, Encoding.UTF8, "application/json");
                string result = httpClient.PostAsync(ApiUri, data_).Result.Content.ReadAsStringAsync().Result;
                objOperationDetails = JsonConvert.DeserializeObject<PaymentResponseDto>(result.ToString());
                return objOperationDetails;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.SaveCheckinAndMonthlyDuePayments(order_id: " + objPropertyDto.order_id + ")");
                objOperationDetails.Message = "Failed";
                return objOperationDetails;
            }
        }

        /// <summary>
        /// Same request and response pattern as SaveCheckinAndMonthlyDuePayments, posting to the
        /// reservation completion endpoint. On exception it returns Message "Failed".
        /// </summary>
        public PaymentResponseDto SaveReservationPayments(PropertyDto objPropertyDto)
        {
            PaymentResponseDto objOperationDetails = new PaymentResponseDto();
            try
            {
                Uri ApiUri = new Uri(Global.apiBaseUrl + "/api/PaymentGateway/ReservePaymentTransactionCompletion");
                string serializedResult = JsonConvert.SerializeObject(objPropertyDto);
                HttpClientHandler handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                }
                using HttpClient httpClient = new HttpClient(handler);
                StringContent data_ = new StringContent(serializedResult, Encoding.UTF8, "application/json");
                string result = httpClient.PostAsync(ApiUri, data_).Result.Content.ReadAsStringAsync().Result;
                objOperationDetails = JsonConvert.DeserializeObject<PaymentResponseDto>(result.ToString());
                return objOperationDetails;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.SaveReservationPayments(order_id: " + objPropertyDto.order_id + ")");
                objOperationDetails.Message = "Failed";
                return objOperationDetails;
            }
        }

        /// <summary>
        /// Same request and response pattern as the other Save methods, posting to the
        /// transfer-booking endpoint. On exception it returns Message "Failed".
        /// </summary>
        public PaymentResponseDto SaveTransferBooking(PropertyDto objPropertyDto)
        {
            PaymentResponseDto objOperationDetails = new PaymentResponseDto();
            try
            {
                Uri ApiUri = new Uri(Global.apiBaseUrl + "/api/PaymentGateway/SaveTransferBooking");
                string serializedResult = JsonConvert.SerializeObject(objPropertyDto);
                HttpClientHandler handler = new HttpClientHandler();
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                }
                using HttpClient httpClient = new HttpClient(handler);
                StringContent data_ = new StringContent(serializedResult, Encoding.UTF8, "application/json");
                string result = httpClient.PostAsync(ApiUri, data_).Result.Content.ReadAsStringAsync().Result;
                objOperationDetails = JsonConvert.DeserializeObject<PaymentResponseDto>(result.ToString());
                return objOperationDetails;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.SaveTransferBooking(order_id: " + objPropertyDto.order_id + ")");
                objOperationDetails.Message = "Failed";
                return objOperationDetails;
            }
        }
        /// <summary>
        /// Formats an amount with hi-IN culture, whose digit grouping is three then two. So 1234567
        /// becomes "12,34,567", or "12,34,567.00" when IsDecimal is true. With IsDecimal false the
        /// value is rounded to whole rupees, so 1500.5 shows as "1,501". Values that
        /// Convert.ToDecimal cannot parse throw back to the caller, whose own catch logs them.
        /// </summary>
        public string INRDisplayFormat(object Value, bool IsDecimal = true)
        {
            try
            {
                if (IsDecimal)
                {
                    decimal i = Convert.ToDecimal(Value);
                    return i.ToString("#,##0.00", CultureInfo.CreateSpecificCulture("hi-IN"));
                }
                else
                {
                    decimal i = Convert.ToDecimal(Value);
                    return i.ToString("#,##0", CultureInfo.CreateSpecificCulture("hi-IN"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Shows the electricity-bill section first, so even a failure path has rendered it before
        /// any redirect. On a "success" status it records the recharge through the CRM utility API.
        /// Any failure, including a non-success reply, redirects to the cancellation page.
        /// </summary>
        private void EbBillPayments(PropertyDto objPropertyDto)
        {
            try
            {
                EbBillSection.Visible = true;
                ReservationSection.Visible = RentdueSection.Visible = CheckinSection.Visible = FoodGasmSection.Visible = false;
                if (objPropertyDto.order_status.ToLower() == "success")
                {
                    try
                    {
                        // The recharge request carries the booking id, the payment reference row
                        // Id taken from PgId, and the paid amount.
                        CustomerDto objCustomerDto = new CustomerDto();
                        objCustomerDto.BookingID = objPropertyDto.BookingID;
                        objCustomerDto.id = objPropertyDto.PgId;
                        objCustomerDto.Amount = objPropertyDto.PaidAmount;
                        Uri ApiUri = new Uri(Global.apiBaseUrl + "/CRMapi/Utility/EbBillRechargeInsert");
                        string serializedResult = JsonConvert.SerializeObject(objCustomerDto);
                        HttpClientHandler handler = new HttpClientHandler();
                        if (handler.SupportsAutomaticDecompression)
                        {
                            handler.AutomaticDecompression = DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                        }
                        using HttpClient httpClient = new HttpClient(handler);
                        StringContent data_ = new StringContent(serializedResult, Encoding.UTF8, "application/json");
                        string result = httpClient.PostAsync(ApiUri, data_).Result.Content.ReadAsStringAsync().Result;
                        // The API's own Status must read "success" in any case. Anything else is
                        // raised as an exception that carries the raw reply, so the catch below
                        // logs it and treats the payment as failed.
                        if (JsonConvert.DeserializeObject<Response>(result).Status.ToLower() != "success")
                        {
                            throw new Exception("EbBillRechargeInsert: " + result);
                        }
                        // The confirmation time is the server's current time, not the stored
                        // transaction date. The amount is shown in its raw decimal form, not
                        // through INRDisplayFormat.
                        lblDisplayDatetime.Text = DateTime.Now.ToString("hh:mm tt") + " on " + DateTime.Now.ToString("dd MMM yyyy");
                        lblTransactionId.Text = objPropertyDto.order_id;
                        lblAmount.Text = "Rs " + objPropertyDto.PaidAmount;
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "EbBillRechargeInsert(order_id: " + Request.Form["order_id"] + ")");
                        lblEbBillSectionInformation.Text = "PAYMENT FAILED";
                        Response.Redirect("/pg/cancellation.aspx?frm=EbBillPayments", false);
                    }
                }
                else
                {
                    Session["PaymentURL"] = null;
                    lblEbBillSectionInformation.Text = "PAYMENT FAILED";
                    Response.Redirect("/pg/cancellation.aspx?frm=EbBillPayments", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.CheckInAndRentDue(order_id: " + Request.Form["order_id"] + ")");
            }
        }
        /// <summary>
        /// Offline payments hide all other sections. A "success" status fills the offline receipt
        /// from the stored row, using the display-format Date and the whole-rupee amount. Any other
        /// status clears PaymentURL and redirects with act=OFFLINE.
        /// </summary>
        private void OfflinePayments(PropertyDto objPropertyDto)
        {
            try
            {
                ReservationSection.Visible = RentdueSection.Visible = CheckinSection.Visible = EbBillSection.Visible = FoodGasmSection.Visible = false;
                if (objPropertyDto.order_status.ToLower() == "success")
                {
                    lblOfflineSectionInformation.Text = "Transaction Successful";
                    lblOfflineTransactionID.Text = objPropertyDto.order_id;
                    lblTransactionDate.Text = objPropertyDto.Date;
                    lblTransactionAmount.Text = "Rs. " + INRDisplayFormat(objPropertyDto.PaidAmount, false);
                    dvOfflinePaymentSection.Visible = true;
                }
                else
                {
                    Session["PaymentURL"] = null;
                    lblOfflineSectionInformation.Text = "PAYMENT FAILED";
                    Response.Redirect("/pg/cancellation.aspx?act=OFFLINE", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.CheckInAndRentDue(order_id: " + Request.Form["order_id"] + ")");
            }
        }
        /// <summary>
        /// Food orders show their own section. On "success" the full DTO is posted to the CRM food
        /// endpoint before the receipt labels are filled, so an exception from that post skips the
        /// labels and is only logged. A non-success status redirects to the same act=OFFLINE
        /// cancellation URL as offline payments.
        /// </summary>
        private void FoodPayments(PropertyDto objPropertyDto)
        {
            try
            {
                FoodGasmSection.Visible = true;
                ReservationSection.Visible = RentdueSection.Visible = CheckinSection.Visible = EbBillSection.Visible = dvOfflinePaymentSection.Visible = false;

                if (objPropertyDto.order_status.ToLower() == "success")
                {
                    Uri ApiUri = new Uri(Global.apiBaseUrl + "/CRMapi/Food/UpdateFoodPaymentInfo");
                    string serializedResult = JsonConvert.SerializeObject(objPropertyDto);
                    HttpClientHandler handler = new HttpClientHandler();
                    if (handler.SupportsAutomaticDecompression)
                    {
                        handler.AutomaticDecompression = DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                    }
                    using HttpClient httpClient = new HttpClient(handler);
                    StringContent data_ = new StringContent(serializedResult, Encoding.UTF8, "application/json");
                    string result = httpClient.PostAsync(ApiUri, data_).Result.Content.ReadAsStringAsync().Result;

                    lblFoodSectionHeader.Text = "Transaction Successful";
                    lblFoodTransactionId.Text = objPropertyDto.order_id;
                    lblFoodDisplayDatetime.Text = objPropertyDto.Date;
                    lblFoodAmount.Text = "Rs. " + INRDisplayFormat(objPropertyDto.PaidAmount, false);
                }
                else
                {
                    Session["PaymentURL"] = null;
                    lblFoodSectionHeader.Text = "PAYMENT FAILED";
                    Response.Redirect("/pg/cancellation.aspx?act=OFFLINE", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.completion.FoodPayments(order_id: " + Request.Form["order_id"] + ")");
            }
        }
    }
}
