/*
 * Exposes the account area of the website as POST-only Web API actions, most of which pass the
 * posted DTO to a backend path through the inherited PostAPICall and return its result unchanged.
 * A handful keep server-side state through a session helper. GenerateOTP stores an OTP record,
 * VerifyOTP checks the submitted OTP against it, and UserLogin turns it into a user session that
 * later actions read and UserLogout clears. All actions share one response field per controller
 * instance, and exceptions are logged and returned with status failed.
 */
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using RaldeVia.DataTransferObject;
using Raldevia.Website.Common;
using System;
using Newtonsoft.Json;

namespace Raldevia.Website.Controllers
{
    /// <summary>
    /// Every action follows one shape: it does its work inside try, and in catch it sets Status to
    /// failed and Message to the string LogErrorInfo returns for the exception, with a method
    /// label. Actions that return PostAPICall directly never touch the shared response when the
    /// call succeeds. Most forwarding actions read no session at all, so they behave the same
    /// whether or not a user is logged in.
    /// </summary>
    public class MyAccountController : ApiControllerBase
    {
        /// <summary>
        /// Reply object shared by all actions of this instance. Actions either edit it in place or
        /// replace it with a cast PostAPICall result, as in UserLogin, GenerateOTP, VerifyOTP and
        /// VerifyCustomerEmail. A field an action does not set keeps its earlier value, so for
        /// example Data stays null in UserLogout and in VerifyOTP's wrong-OTP branch.
        /// </summary>
        private Response response;

        /// <summary>
        /// Seeds the default reply with status success, an empty message and no data. Actions that
        /// set only Status (UserLogout) or only Data (BindCustomerTransferDetails) rely on these
        /// defaults for the other fields. A failure here is logged and not rethrown, so the
        /// controller is still created.
        /// </summary>
        public MyAccountController()
        {
            try
            {
                response = new RaldeVia.DataTransferObject.Response
                {
                    Status = "success",
                    Message = string.Empty,
                    Data = null
                };
                  
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "MyAccountController()");
            }
        }

        /// <summary>
        /// UserLogin
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/UserLogin")]
        [ActionName("UserLogin")]
        public object UserLogin()
        {
            // Login completes an OTP flow handled by this controller: GenerateOTP, and after it
            // VerifyOTP, leave an OtpDto in the OTP session, and this action turns that record
            // into a user session.
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // The OTP session is cast straight to OtpDto. When none exists the cast gives null
                // and reading Mobile below throws, so the request ends in the catch with status
                // failed.
                OtpDto objOtpDto = (OtpDto)objRaldeviaWebsiteBase.GetOTPSession();
                // Only the mobile number, the OTP reference number and the OTP type are sent to
                // the customer lookup; the OTP value itself is not part of this request.
                PropertyDto objPropertyDto = new PropertyDto
                {
                    Mobile = objOtpDto.Mobile,
                    OTPReferenceId = objOtpDto.OtpRefNo,
                    OTPTypeId = objOtpDto.TypeId
                };
               
                // With ResponseObject the result is cast to Response and replaces the shared
                // field, so from here on Status, Message and Data are the backend's values.
                response = (Response)PostAPICall("CRMapi/PropertyCRM/GetCustomerLoginDetailsByOTP", objPropertyDto, ResponseType.ResponseObject);
                  
                // Status is lowercased before the comparison, so "Success" or "SUCCESS" also count
                // as success; a null Status throws and is reported as failed.
                if (response.Status.ToLower() == "success")
                {
                    // Data is turned back into text with ToString and parsed again by Json.NET
                    // into CustomerDtoList; a null Data throws here and ends in the catch.
                    CustomerDtoList customers = JsonConvert.DeserializeObject<CustomerDtoList>(response.Data.ToString());
                    // Only the first customer record is used. An empty CustomerDetails makes the
                    // indexer throw, which ends in the catch as failed before any session is
                    // created.
                    CustomerDto objCustomerDto = customers.CustomerDetails[0];
                    objCustomerDto.RedirectURL = objPropertyDto.RedirectURL;
                    // The user session created here is what GetLoginDetails, SaveKycDetails, the
                    // KYC read and insert actions, SendMailForVerification and CoTenantResponse
                    // read later.
                    objRaldeviaWebsiteBase.CreateUserSession(objCustomerDto);
                }
                // Data is replaced by the current user session in both branches. On a non-success
                // status the client therefore gets whatever session already existed, or null, next
                // to the backend's status and message.
                response.Data = objRaldeviaWebsiteBase.GetUserSession();

                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                // Message becomes the string LogErrorInfo returns for this exception, labelled
                // UserLogin(); Data keeps whatever value it held when the exception was thrown.
                response.Message = Global.utilityLog.LogErrorInfo(ex, "UserLogin()");
                return response;
            }
        }

        /// <summary>
        /// GetLoginDetails
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetLoginDetails")]
        [ActionName("GetLoginDetails")]
        public object GetLoginDetails()
        {
            try
            {
                // Message is cleared first because neither branch sets it, and the shared response
                // may still carry text from an earlier edit on this instance.
                response.Message = "";
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // The session is read as a plain object without a cast, so whatever UserLogin or
                // CoTenantResponse stored is returned as is.
                object objCustomerDto = objRaldeviaWebsiteBase.GetUserSession();
                // Presence of a user session is the whole login test. A non-null session means
                // success with the session as Data; null means failed with no data.
                if (objCustomerDto != null)
                {
                    response.Status = "success";
                    response.Data = objCustomerDto;
                }
                else
                {
                    response.Status = "failed";
                    response.Data = null;
                }
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetLoginDetails()");
                return response;
            }
        }

        /// <summary>
        /// UserLogout
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/UserLogout")]
        [ActionName("UserLogout")]
        public object UserLogout()
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // Status becomes success whenever ClearUserSession returns without throwing.
                // Message and Data keep the values they already had on the shared response.
                objRaldeviaWebsiteBase.ClearUserSession();
                response.Status = "success";
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "UserLogout()");
                return response;
            }
        }

        /// <summary>
        /// Signup
        /// </summary>
        /// <param name="PropertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/Signup")]
        [ActionName("Signup")]
        public object Signup(PropertyDto PropertyDto)
        {
            try
            {
                // Forwards the posted PropertyDto untouched to CustomerDetailsInsertByOTP, the
                // same backend path SaveKycDetails uses after adjusting the email. The
                // two-argument PostAPICall result is returned as an object without inspection.
                return PostAPICall("CRMapi/PropertyCRM/CustomerDetailsInsertByOTP", PropertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "Signup()");
                return response;
            }
        }

        /// <summary>
        /// SaveKycDetails
        /// </summary>
        /// <param name="PropertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveKycDetails")]
        [ActionName("SaveKycDetails")]
        public object SaveKycDetails(PropertyDto PropertyDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // The email is adjusted only when a user is logged in and the request names a
                // customer. Convert.ToString of a null CustomerID yields an empty string, so a
                // missing id skips the block and the posted email is sent as given.
                if (objRaldeviaWebsiteBase.GetUserSession() != null && !string.IsNullOrEmpty(Convert.ToString(PropertyDto.CustomerID)))
                {
                    // The session is read a second time and cast to CustomerDto; a session holding
                    // any other type would throw here and be reported as failed.
                    CustomerDto objCustomerDto = (CustomerDto)objRaldeviaWebsiteBase.GetUserSession();
                    // A verified email in the session replaces the posted one. A logged-in
                    // customer whose address is verified therefore always sends that address,
                    // whatever the form contained.
                    if (objCustomerDto.IsEmailVerified)
                        PropertyDto.Email = objCustomerDto.EmailID;
                    else
                        PropertyDto.Email = PropertyDto.Email;
                }
                // Posts to the same path as Signup, with the DTO as adjusted above or unchanged
                // when no session or customer id was present.
                return PostAPICall("CRMapi/PropertyCRM/CustomerDetailsInsertByOTP", PropertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveKycDetails()");
                return response;
            }
        }

        /// <summary>
        /// GetBedkeyDetails
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetBedkeyDetails")]
        [ActionName("GetBedkeyDetails")]
        public object GetBedkeyDetails(PropertyDto propertyDto)
        {
            try
            {
                // The posted PropertyDto goes unchanged to the availability-by-occupancy-type
                // path, and the backend reply is returned as is.
                return PostAPICall("CRMapi/PropertyCRM/GetAvailableOccupancyTypeByPropertyIdWithFilters", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetBedkeyDetails()");
                return response;
            }
        }

        /// <summary>
        /// GetPrivateRoomDetails
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetPrivateBookingAvailableByPropertyId")]
        [ActionName("GetPrivateBookingAvailableByPropertyId")]
        public object GetPrivateRoomDetails(PropertyDto propertyDto)
        {
            try
            {
                // Exposed under the route and action name GetPrivateBookingAvailableByPropertyId
                // rather than the method name, so clients must call that path; the catch logs
                // under the same label.
                return PostAPICall("CRMapi/PropertyCRM/GetPrivateBookingAvailableByPropertyId", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetPrivateBookingAvailableByPropertyId()");
                return response;
            }
        }

        /// <summary>
        /// GetMoveinTimeSlots
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetMoveinTimeSlots")]
        [ActionName("GetMoveinTimeSlots")]
        public object GetMoveinTimeSlots(PropertyDto propertyDto)
        {
            try
            {
                // Move-in time slots come from the backend GetCheckInTimes path; the request DTO
                // is passed through unchanged.
                return PostAPICall("CRMapi/PropertyCRM/GetCheckInTimes", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetMoveinTimeSlots()");
                return response;
            }
        }

        /// <summary>
        /// RentCalculationForBooking
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/RentCalculationForBooking")]
        [ActionName("RentCalculationForBooking")]
        public object RentCalculationForBooking(PropertyDto propertyDto)
        {
            try
            {
                // Rent calculation is delegated to the _V2 backend path. This action adds no
                // arithmetic of its own, so any change to the amounts belongs to that backend
                // call.
                return PostAPICall("CRMapi/PropertyCRM/RentCalculationForBooking_V2", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "RentCalculationForBooking()");
                return response;
            }
        }

        /// <summary>
        /// GetManagerAndSourceDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetManagerAndSourceDetails")]
        [ActionName("GetManagerAndSourceDetails")]
        public object GetManagerAndSourceDetails(PropertyDto propertyDto)
        {
            try
            {
                // Returns the backend's manager and source data for the posted property exactly as
                // PostAPICall produces it.
                return PostAPICall("CRMapi/PropertyCRM/GetManagerAndSource", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetManagerAndSourceDetails()");
                return response;
            }
        }

        /// <summary>
        ///  ValidateCoupon
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ValidateCoupon")]
        [ActionName("ValidateCoupon")]
        public object ValidateCoupon(PropertyDto propertyDto)
        {
            try
            {
                // Coupon checking for bookings, taking a PropertyDto. Check-in coupons go through
                // CouponValidationCheckin with a CustomerDto instead.
                return PostAPICall("CRMapi/PropertyCRM/CouponValidation", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ValidateCoupon()");
                return response;
            }
        }

        /// <summary>
        /// ValidateReferralCode
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ValidateReferralCode")]
        [ActionName("ValidateReferralCode")]
        public object ValidateReferralCode(PropertyDto propertyDto)
        {
            try
            {
                // Referral code validation happens entirely in the backend. ReferralInsert and
                // GetReferralHistory are the related write and read actions.
                return PostAPICall("CRMapi/PropertyCRM/ReferralCodeValidation", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ValidateReferralCode()");
                return response;
            }
        }

        /// <summary>
        /// ReservationConfirmation
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ReservationConfirmation")]
        [ActionName("ReservationConfirmation")]
        public object ReservationConfirmation(PropertyDto propertyDto)
        {
            try
            {
                // The multiple-gateway flag is compared with the string "1" by exact equality. Any
                // other value, including null, "true" or " 1", selects the direct booking insert
                // path. CheckinConfirmation and DuesConfirmation branch on the same flag to the
                // same gateway path.
                if (Global.IsEnableMultiplePaymentGateWay == "1")
                {
                    // With the flag on, the booking is posted to the shared payment gateway path
                    // instead of being inserted directly.
                    return PostAPICall("api/PaymentGateway/Payment", propertyDto);
                }
                else
                {
                    // With the flag off, the booking is inserted through BookingInsert_V2, with
                    // the DTO unchanged.
                    return PostAPICall("CRMapi/PropertyCRM/BookingInsert_V2", propertyDto);
                } 
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ReservationConfirmation()");
                return response;
            }
        }

        /// <summary>
        /// To create payment session object
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/PaymentGatewayRedirection")]
        [ActionName("PaymentGatewayRedirection")]
        public object PaymentGatewayRedirection(PropertyDto propertyDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // Stores the posted paymentGateway value in the payment session. A null
                // propertyDto throws here and is reported as failed.
                objRaldeviaWebsiteBase.CreatePaymentSession(propertyDto.paymentGateway);
                response.Status = "success";
                response.Message = "Saved";
                // An empty anonymous object is written by the JSON serializer as {}, so clients
                // get an object rather than null as Data.
                response.Data = new {};
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "PaymentGatewayRedirection()");
                return response;
            }
        }

        /// <summary>
        /// BindCustomerBookingHistory
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindCustomerBookingHistory")]
        [ActionName("BindCustomerBookingHistory")]
        public object BindCustomerBookingHistory(PropertyDto propertyDto)
        {
            try
            {
                // Booking history comes from the _V2 path. The customer to look up comes from the
                // posted DTO, not from the user session.
                return PostAPICall("CRMapi/PropertyCRM/GetCustomerBookingHistory_V2", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindCustomerBookingHistory()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerCheckinDetails
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCustomerCheckinDetails")]
        [ActionName("GetCustomerCheckinDetails")]
        public object GetCustomerCheckinDetails(CustomerDto customerDto)
        {
            try
            {
                // Takes a CustomerDto rather than a PropertyDto and posts it unchanged to the
                // check-in payment details path.
                return PostAPICall("CRMapi/PropertyCRM/GetCustomerCheckInPaymentDetails", customerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCustomerCheckinDetails()");
                return response;
            }
        }

        /// <summary>
        /// CouponValidationCheckin
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CouponValidationCheckin")]
        [ActionName("CouponValidationCheckin")]
        public object CouponValidationCheckin(CustomerDto customerDto)
        {
            try
            {
                // Coupon validation at check-in. Like GetCustomerCheckinDetails, it takes a
                // CustomerDto and forwards it unchanged.
                return PostAPICall("CRMapi/PropertyCRM/CheckInCouponValidation", customerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CouponValidationCheckin()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerkycDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCustomerkycDetails")]
        [ActionName("GetCustomerkycDetails")]
        public object GetCustomerkycDetails(PropertyDto propertyDto)
        {
            try
            {
                RaldeviaWebsiteBase raldevia = new RaldeviaWebsiteBase();
                // Cast of the user session; it is null when no user session exists, which the next
                // check handles.
                RaldeVia.DataTransferObject.CustomerDto objCustomerDto = (RaldeVia.DataTransferObject.CustomerDto)raldevia.GetUserSession();
                if (objCustomerDto != null)
                {
                    // The CustomerID from the session overwrites any posted value, so this action
                    // only ever requests the logged-in customer's KYC data.
                    propertyDto.CustomerID = objCustomerDto.CustomerID;
                    return PostAPICall("CRMapi/PropertyCRM/GetCustomerKYCDetails", propertyDto);

                }
                else
                {
                    // Without a session the backend is not called and a failed reply with a fixed
                    // message is returned. Data keeps whatever the shared response held.
                    response.Status = "failed";
                    response.Message = "can't fetch details";
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCustomerkycDetails()");
                return response;
            }
        }

        /// <summary>
        /// CustomerkycDetailsInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CustomerkycDetailsInsert")]
        [ActionName("CustomerkycDetailsInsert")]
        public object CustomerkycDetailsInsert(PropertyDto propertyDto)
        {
            try
            {
                RaldeviaWebsiteBase raldevia = new RaldeviaWebsiteBase();
                RaldeVia.DataTransferObject.CustomerDto objCustomerDto = (RaldeVia.DataTransferObject.CustomerDto)raldevia.GetUserSession();
                if (objCustomerDto != null)
                {
                    // Email and mobile come from the session and replace the posted values, while
                    // every other posted field is saved as sent. Unlike GetCustomerkycDetails,
                    // CustomerID is not overwritten.
                    propertyDto.Email = objCustomerDto.EmailID;
                    propertyDto.Mobile = objCustomerDto.Mobile;
                    return PostAPICall("CRMapi/PropertyCRM/CustomerDataDetailsInsert", propertyDto);
                }
                else
                {
                    // A missing session reports "Session Expired !" and skips the insert entirely.
                    response.Status = "failed";
                    response.Message = "Session Expired !";
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CustomerkycDetailsInsert()");
                return response;
            }

        }

        /// <summary>
        /// CustomerProofInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CustomerProofInsert")]
        [ActionName("CustomerProofInsert")]
        public object CustomerProofInsert(PropertyDto propertyDto)
        {
            try
            {
                // Proof records are forwarded unchanged to CustomerProofInsert.
                // SaveCustomerProofDetails posts to a different path, CustomerProofDetailsInsert.
                return PostAPICall("CRMapi/PropertyCRM/CustomerProofInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CustomerProofInsert()");
                return response;
            }

        }

        /// <summary>
        /// GetCheckinPaymentDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCheckinPaymentDetails")]
        [ActionName("GetCheckinPaymentDetails")]
        public object GetCheckinPaymentDetails(PropertyDto propertyDto)
        {
            try
            {
                // Dues and payments for check-in come through the _V2 path.
                // GetCustomerPayementHistory uses the general CustomerDuesAndPayments path
                // instead.
                return PostAPICall("CRMapi/PropertyCRM/CustomerDuesAndPaymentsCheckin_V2", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCheckinPaymentDetails()");
                return response;
            }
        }

        /// <summary>
        /// CheckinConfirmation
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CheckinConfirmation")]
        [ActionName("CheckinConfirmation")]
        public object CheckinConfirmation(PropertyDto propertyDto)
        {
            try
            {
                // Same flag test as ReservationConfirmation: only the exact string "1" routes the
                // payment to the gateway path. Otherwise the check-in rent due is paid through
                // RentDuePaymentForCheckin.
                if (Global.IsEnableMultiplePaymentGateWay == "1")
                {
                    return PostAPICall("api/PaymentGateway/Payment", propertyDto);
                }
                else
                {
                    return PostAPICall("CRMapi/PropertyCRM/RentDuePaymentForCheckin", propertyDto);
                }                
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CheckinConfirmation()");
                return response;
            }
        }

        /// <summary> 
        /// PMAvailabilityForCheckout
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/PMAvailabilityForCheckout")]
        [ActionName("PMAvailabilityForCheckout")]
        public object PMAvailabilityForCheckout(PropertyDto propertyDto)
        {
            try
            {
                // Asks the backend for manager availability at a checkout date and time. The
                // posted values are not checked here.
                return PostAPICall("CRMapi/PropertyCRM/CheckoutDateTimeforPMAvailablity", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "PMAvailabilityForCheckout()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerBankDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCustomerBankDetails")]
        [ActionName("GetCustomerBankDetails")]
        public object GetCustomerBankDetails(PropertyDto propertyDto)
        {
            try
            {
                // Bank details are read by id through the backend; SaveBankDetails is the matching
                // write action.
                return PostAPICall("CRMapi/PropertyCRM/CustomerBankInfoSelectById", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCustomerBankDetails()");
                return response;
            }
        }

        /// <summary>
        /// FeedbackFormSubmit
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/FeedbackFormSubmit")]
        [ActionName("FeedbackFormSubmit")]
        public object FeedbackFormSubmit(CustomerDto customerDto)
        {
            try
            {
                // Feedback is posted as a CustomerDto to Feedback_Insert without changes, and the
                // backend reply is returned as is.
                return PostAPICall("CRMapi/PropertyCRM/Feedback_Insert", customerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "FeedbackFormSubmit()");
                return response;
            }
        }

        /// <summary>
        /// CheckoutRequestInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CheckoutRequestInsert")]
        [ActionName("CheckoutRequestInsert")]
        public object CheckoutRequestInsert(PropertyDto propertyDto)
        {
            try
            {
                // A checkout request is saved as a customer booking request;
                // CancelRaisedCheckoutRequest is the matching cancel action.
                return PostAPICall("CRMapi/PropertyCRM/CustomerBookingRequestInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CheckoutRequestInsert()");
                return response;
            }
        }

        /// <summary>
        /// ChangeMoveinDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ChangeMoveinDetails")]
        [ActionName("ChangeMoveinDetails")]
        public object ChangeMoveinDetails(PropertyDto propertyDto)
        {
            try
            {
                // Move-in changes are written by UpdateMoveInDetails. No session data is merged
                // into the request.
                return PostAPICall("CRMapi/PropertyCRM/UpdateMoveInDetails", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ChangeMoveinDetails()");
                return response;
            }
        }

        /// <summary>
        /// ConfirmKeyReceivedStatus
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ConfirmKeyReceivedStatus")]
        [ActionName("ConfirmKeyReceivedStatus")]
        public object ConfirmKeyReceivedStatus(PropertyDto propertyDto)
        {
            try
            {
                // The key-received status is updated by the backend from the posted DTO alone.
                return PostAPICall("CRMapi/PropertyCRM/UpdateKeyReceivedStatus", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ConfirmKeyReceivedStatus()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerPayementHistory
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCustomerPayementHistory")]
        [ActionName("GetCustomerPayementHistory")]
        public object GetCustomerPayementHistory(PropertyDto propertyDto)
        {
            try
            {
                // Dues and payment history for the customer named in the posted DTO; the check-in
                // variant is GetCheckinPaymentDetails.
                return PostAPICall("CRMapi/PropertyCRM/CustomerDuesAndPayments", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCustomerPayementHistory()");
                return response;
            }
        }

        /// <summary>
        /// DuesConfirmation
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/DuesConfirmation")]
        [ActionName("DuesConfirmation")]
        public object DuesConfirmation(PropertyDto propertyDto)
        {
            try
            {
                // Third use of the gateway flag. When it is not exactly "1", the dues are paid
                // through RentDuePayment, the counterpart of RentDuePaymentForCheckin outside
                // check-in.
                if (Global.IsEnableMultiplePaymentGateWay == "1")
                {
                    return PostAPICall("api/PaymentGateway/Payment", propertyDto);
                }
                else
                {
                    return PostAPICall("CRMapi/PropertyCRM/RentDuePayment", propertyDto);
                }                
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "DuesConfirmation()");
                return response;
            }
        }

        /// <summary>
        /// SendInvoiceMail
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SendInvoiceMail")]
        [ActionName("SendInvoiceMail")]
        public object SendInvoiceMail(PropertyDto propertyDto)
        {
            try
            {
                // The invoice email is sent by the backend for the invoice id in the DTO; this
                // action only relays the result.
                return PostAPICall("CRMapi/PropertyCRM/SendInvoiceEmailByInvoiceId", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SendInvoiceMail()");
                return response;
            }
        }

        /// <summary>
        /// SendReceiptMail
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SendReceiptMail")]
        [ActionName("SendReceiptMail")]
        public object SendReceiptMail(PropertyDto propertyDto)
        {
            try
            {
                // Sends the receipt email by payment id, relayed the same way as SendInvoiceMail.
                return PostAPICall("CRMapi/PropertyCRM/SendReceiptEmailByPaymentId", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SendReceiptMail()");
                return response;
            }
        }

        /// <summary>
        /// BindServiceRequestMasters
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindServiceRequestMasters")]
        [ActionName("BindServiceRequestMasters")]
        public object BindServiceRequestMasters(PropertyDto propertyDto)
        {
            try
            {
                // Lookup lists for the service request form; SendServiceRequest and
                // GetServiceRequestHistory are the write and history actions.
                return PostAPICall("CRMapi/PropertyCRM/GetServiceRequestMasters", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindServiceRequestMasters()");
                return response;
            }
        }

        /// <summary>
        /// SendServiceRequest
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SendServiceRequest")]
        [ActionName("SendServiceRequest")]
        public object SendServiceRequest(PropertyDto propertyDto)
        {
            try
            {
                // Creates a service request from the posted DTO through ServiceRequestInsert.
                return PostAPICall("CRMapi/PropertyCRM/ServiceRequestInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SendServiceRequest()");
                return response;
            }
        }

        /// <summary>
        /// GetServiceRequestHistory
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetServiceRequestHistory")]
        [ActionName("GetServiceRequestHistory")]
        public object GetServiceRequestHistory(PropertyDto propertyDto)
        {
            try
            {
                // Lists service requests by the id carried in the posted DTO.
                return PostAPICall("CRMapi/PropertyCRM/ServiceRequestSelectAllById", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetServiceRequestHistory()");
                return response;
            }
        }

        /// <summary>
        /// AddressDetailsInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/AddressDetailsInsert")]
        [ActionName("AddressDetailsInsert")]
        public object AddressDetailsInsert(PropertyDto propertyDto)
        {
            try
            {
                // Address details are posted unchanged; nothing from the session fills in the
                // customer.
                return PostAPICall("CRMapi/PropertyCRM/CustomerAddressDetailsInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "AddressDetailsInsert()");
                return response;
            }
        }

        /// <summary>
        /// BindCustomerAccounts
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindCustomerAccounts")]
        [ActionName("BindCustomerAccounts")]
        public object BindCustomerAccounts(PropertyDto propertyDto)
        {
            try
            {
                // Unlike most actions here, this one posts to the reports path
                // api/Reports/CustomerStatementReport rather than a PropertyCRM path.
                return PostAPICall("api/Reports/CustomerStatementReport", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindCustomerAccounts()");
                return response;
            }
        }

        /// <summary>
        /// SaveCustomerProofDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveCustomerProofDetails")]
        [ActionName("SaveCustomerProofDetails")]
        public object SaveCustomerProofDetails(PropertyDto propertyDto)
        {
            try
            {
                // One of the per-section KYC writes (proof, emergency, bank, qualification and
                // other details). Each posts the DTO unchanged to its own insert path.
                return PostAPICall("CRMapi/PropertyCRM/CustomerProofDetailsInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveCustomerProofDetails()");
                return response;
            }
        }

        /// <summary>
        /// SaveEmergencyDetailsInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveEmergencyDetailsInsert")]
        [ActionName("SaveEmergencyDetailsInsert")]
        public object SaveEmergencyDetailsInsert(PropertyDto propertyDto)
        {
            try
            {
                // Emergency contact details go to CustomerEmergencyDetailsInsert unchanged.
                return PostAPICall("CRMapi/PropertyCRM/CustomerEmergencyDetailsInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveCustomerProofDetails()");
                return response;
            }
        }

        /// <summary>
        /// SaveBankDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveBankDetails")]
        [ActionName("SaveBankDetails")]
        public object SaveBankDetails(PropertyDto propertyDto)
        {
            try
            {
                // Bank details go to CustomerBankDetailsInsert; GetCustomerBankDetails reads them
                // back.
                return PostAPICall("CRMapi/PropertyCRM/CustomerBankDetailsInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveBankDetails()");
                return response;
            }
        }

        /// <summary>
        /// SaveQualificationDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveQualificationDetails")]
        [ActionName("SaveQualificationDetails")]
        public object SaveQualificationDetails(PropertyDto propertyDto)
        {
            try
            {
                // Qualification details go to CustomerQualificationInsert unchanged.
                return PostAPICall("CRMapi/PropertyCRM/CustomerQualificationInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveQualificationDetails()");
                return response;
            }
        }

        /// <summary>
        /// SaveOtherDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SaveOtherDetails")]
        [ActionName("SaveOtherDetails")]
        public object SaveOtherDetails(PropertyDto propertyDto)
        {
            try
            {
                // Remaining KYC fields go to CustomerOtherDetails_Insert unchanged.
                return PostAPICall("CRMapi/PropertyCRM/CustomerOtherDetails_Insert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SaveOtherDetails()");
                return response;
            }
        }

        /// <summary>
        /// ReferralInsert
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/ReferralInsert")]
        [ActionName("ReferralInsert")]
        public object ReferralInsert(PropertyDto propertyDto)
        {
            try
            {
                // Writes a referral from the posted DTO; ValidateReferralCode is the separate
                // check action.
                return PostAPICall("CRMapi/PropertyCRM/ReferralInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "ReferralInsert()");
                return response;
            }
        }

        /// <summary>
        /// GetReferralHistory
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetReferralHistory")]
        [ActionName("GetReferralHistory")]
        public object GetReferralHistory(PropertyDto propertyDto)
        {
            try
            {
                // Referral history for the customer named in the DTO.
                return PostAPICall("CRMapi/PropertyCRM/GetReferralHistory", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetReferralHistory()");
                return response;
            }
        }

        /// <summary>
        /// GenerateOTP
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GenerateOTP")]
        [ActionName("GenerateOTP")]
        public object GenerateOTP(CustomerDto customerDto)
        {
            try
            {
                // The session helper is created before the backend call so the OTP record can be
                // stored once the backend answers.
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // The backend reply replaces the shared response, so its status and message are
                // what the client receives.
                response = (RaldeVia.DataTransferObject.Response)PostAPICall("api/Customer/OTPVerification", customerDto, ResponseType.ResponseObject);
                
                if (response.Status.ToLower() == "success")
                {
                    // The OTP record is rebuilt by parsing the text form of Data; a null Data
                    // throws and is reported as failed.
                    OtpDto objOtpDto = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());
                    // TypeId is copied from the request onto the parsed record, so the stored
                    // session keeps the type the client asked for. UserLogin later sends it as
                    // OTPTypeId.
                    objOtpDto.TypeId = customerDto.TypeId;
                    // This OTP session is what VerifyOTP compares against and what UserLogin reads
                    // for the mobile, reference number and type.
                    objRaldeviaWebsiteBase.CreateOTPSession(objOtpDto);
                }
                // Data is cleared on every path. The parsed OTP record, which holds the value
                // VerifyOTP checks, therefore stays only in the session.
                response.Data = null;
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GenerateOTP()");
                return response;
            }
        }

        /// <summary>
        /// Verify OTP and update customer table
        /// </summary>
        /// <param name="otpDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/VerifyOTP")]
        [ActionName("VerifyOTP")]
        public object VerifyOTP(OtpDto otpDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // Reads the record GenerateOTP stored. With no OTP session the cast gives null and
                // the next line throws, ending in the catch as failed.
                OtpDto objOtpSessionDto = (OtpDto)objRaldeviaWebsiteBase.GetOTPSession();
                // The posted OTP is compared with == against the stored one. Only on a match is
                // the backend told that the mobile number is validated.
                if (objOtpSessionDto.OTP == otpDto.OTP)
                {
                    // TypeId is saved first because the session object is replaced by a freshly
                    // parsed one below, which would otherwise drop the type UserLogin needs.
                    int typeId = objOtpSessionDto.TypeId;
                    // Only the record id, as a string, and the validated flag are sent. This
                    // reuses the OTPVerification path that GenerateOTP calls.
                    CustomerDto objCustomerDto = new CustomerDto()
                    {
                        id = objOtpSessionDto.Id.ToString(),
                        Mobile_Number_Validated = true
                    };
                    response = (Response)PostAPICall("api/Customer/OTPVerification", objCustomerDto, ResponseType.ResponseObject);
                    if (response.Status.ToLower() == "success")
                    {
                        // The backend's refreshed record becomes the new OTP session with the
                        // saved TypeId put back. Example: a stored TypeId of 2 is saved, the
                        // parsed reply may hold another value or 0 when absent, and 2 is written
                        // back before the session is stored.
                        objOtpSessionDto = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());
                        objOtpSessionDto.TypeId = typeId;
                        objRaldeviaWebsiteBase.CreateOTPSession(objOtpSessionDto);
                    }
                }
                else
                {
                    // On a wrong OTP the backend is not called and the OTP session is left
                    // unchanged, so a later attempt is checked against the same stored value.
                    response.Status = "failed";
                    response.Message = "Invalid OTP !";
                }
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "VerifyOTP()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerDetailsByMobile
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CustomerDetailsByMobile")]
        [ActionName("CustomerDetailsByMobile")]
        public object GetCustomerDetailsByMobile(PropertyDto propertyDto)
        {
            try
            {
                // Customer lookup by mobile number, exposed at the route CustomerDetailsByMobile,
                // which differs from the method name.
                return PostAPICall("CRMapi/PropertyCRM/GetCustomerDetailsByMobile", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CustomerDetailsByMobile()");
                return response;
            }
        }

        /// <summary>
        /// GetAllCountries
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetAllCountries")]
        [ActionName("GetAllCountries")]
        public object GetAllCountries(PropertyDto propertyDto)
        {
            try
            {
                // Country master list through GetCountries; states and cities are fetched by the
                // two actions that follow.
                return PostAPICall("CRMapi/PropertyCRM/GetCountries", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetAllCountries()");
                return response;
            }
        }

        /// <summary>
        /// GetAllStatesByCountryID
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetAllStatesByCountryID")]
        [ActionName("GetAllStatesByCountryID")]
        public object GetAllStatesByCountryID(PropertyDto propertyDto)
        {
            try
            {
                // States for the country id carried in the posted PropertyDto.
                return PostAPICall("CRMapi/PropertyCRM/GetStatesByCountryID", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetAllStatesByCountryID()");
                return response;
            }
        }

        /// <summary>
        /// GetCitiesByStateID
        /// </summary>
        /// <param name="commonDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCitiesByStateID")]
        [ActionName("GetCitiesByStateID")]
        public object GetAllStatesByCountryID(CommonDto commonDto)
        {
            try
            {
                // Overload of GetAllStatesByCountryID that takes a CommonDto. Its own route
                // template, GetCitiesByStateID, keeps it apart under attribute routing, and it
                // posts to the GetCity path.
                return PostAPICall("CRMapi/PropertyCRM/GetCity", commonDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCitiesByStateID()");
                return response;
            }
        }

        /// <summary>
        /// GetRelationShipMasters
        /// </summary>
        /// <param name="commonDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetRelationShipMasters")]
        [ActionName("GetRelationShipMasters")]
        public object GetRelationShipMasters(CommonDto commonDto)
        {
            try
            {
                // Relationship master list, posted as a CommonDto like the city lookup.
                return PostAPICall("CRMapi/PropertyCRM/GetRelationshipMaster", commonDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetRelationShipMasters()");
                return response;
            }
        }

        /// <summary>
        /// GenerateAccessCode
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GenerateAccessCode")]
        [ActionName("GenerateAccessCode")]
        public object GenerateAccessCode(CustomerDto customerDto)
        {
            try
            {
                // The only call to the SmartLock path in this controller; the access code is
                // produced by the backend from the posted CustomerDto.
                return PostAPICall("CRMapi/SmartLock/OfflineAccessCode", customerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GenerateAccessCode()");
                return response;
            }
        }

        /// <summary>
        /// BindCustomerRefundDetails
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindCustomerRefundDetails")]
        [ActionName("BindCustomerRefundDetails")]
        public object BindCustomerRefundDetails(CustomerDto customerDto)
        {
            try
            {
                // Refund details for the customer in the posted CustomerDto, returned as is.
                return PostAPICall("CRMapi/PropertyCRM/BindCustomerRefundDetails", customerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindCustomerRefundDetails()");
                return response;
            }
        }

        /// <summary>
        /// BindCustomerChargesForNotice
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindCustomerChargesForNotice")]
        [ActionName("BindCustomerChargesForNotice")]
        public object BindCustomerChargesForNotice(PropertyDto propertyDto)
        {
            try
            {
                // Charges applicable when a customer gives notice, as computed by the backend.
                return PostAPICall("CRMapi/PropertyCRM/BindCustomerChargesForNotice", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindCustomerChargesForNotice()");
                return response;
            }
        }

        /// <summary>
        /// CancelRaisedCheckoutRequest
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CancelRaisedCheckoutRequest")]
        [ActionName("CancelRaisedCheckoutRequest")]
        public object CancelRaisedCheckoutRequest(PropertyDto propertyDto)
        {
            try
            {
                // Cancels a checkout request raised through CheckoutRequestInsert.
                return PostAPICall("CRMapi/PropertyCRM/CancelRaisedCheckoutRequest", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CancelRaisedCheckoutRequest()");
                return response;
            }
        }
        /// <summary>
        /// VerifyCustomerEmail
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/VerifyCustomerEmail")]
        [ActionName("VerifyCustomerEmail")]
        public object VerifyCustomerEmail(CustomerDto objCustomerDto)
        {
            try
            {
                // Unlike the plain forwarders, the typed reply is stored in the shared field
                // before it is returned; the client receives that same object.
                response = (RaldeVia.DataTransferObject.Response)PostAPICall("api/Customer/VerifyCustomerEmail", objCustomerDto, ResponseType.ResponseObject);
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "VerifyCustomerEmail()");
                return response;
            }
        }

        /// <summary>
        /// SendMailForEmaiVerification
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/SendMailForVerification")]
        [ActionName("SendMailForVerification")]
        public object SendMailForVerification(CustomerDto objCustomerDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // dynamic lets CustomerID be read without a cast. If the stored object has no such
                // member, the runtime binder throws and the catch reports failed.
                dynamic objUserSession = objRaldeviaWebsiteBase.GetUserSession();
                // With a session, the logged-in customer's id replaces the posted one; without
                // one, the posted CustomerID is used as sent.
                if (objUserSession != null)
                    objCustomerDto.CustomerID = objUserSession.CustomerID;

                return PostAPICall("api/Customer/SendMailForEmailVerificationRepo", objCustomerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SendMailForVerification()");
                return response;
            }
        }

        /// <summary>
        /// BindcustomerDetailsForEmailIdChange
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindcustomerDetailsForEmailIdChange")]
        [ActionName("BindcustomerDetailsForEmailIdChange")]
        public object BindcustomerDetailsForEmailIdChange(CustomerDto objCustomerDto)
        {
            try
            {
                // Customer details for an email change. CheckEmailVerified and
                // GetTransferDetailsBasedOnPreviousBooking post to this same backend path.
                return PostAPICall("api/Customer/BindcustomerDetailsForEmailIdChange", objCustomerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "SendMailForVerification()");
                return response;
            }
        }

        /// <summary>
        /// VerifySaveEmailId
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/VerifySaveEmailId")]
        [ActionName("VerifySaveEmailId")]
        public object VerifySaveEmailId(CustomerDto objCustomerDto)
        {
            try
            {
                // Saves the verified email through the backend; the DTO is forwarded unchanged.
                return PostAPICall("api/Customer/VerifySaveEmailId", objCustomerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "VerifySaveEmailId()");
                return response;
            }
        }

        /// <summary>
        /// CheckEmailVerified
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CheckEmailVerified")]
        [ActionName("CheckEmailVerified")]
        public object CheckEmailVerified(CustomerDto objCustomerDto)
        {
            try
            {
                // Posts to the same path as BindcustomerDetailsForEmailIdChange, so both actions
                // return the same backend reply for the same input.
                return PostAPICall("api/Customer/BindcustomerDetailsForEmailIdChange", objCustomerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CheckEmailVerified()");
                return response;
            }
        }

        /// <summary>
        /// BindCustomerTransferDetails
        /// </summary>
        /// <param name="customerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/BindCustomerTransferDetails")]
        [ActionName("BindCustomerTransferDetails")]
        public object BindCustomerTransferDetails(CustomerDto customerDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // Booking, property, room, location link and transfer request id are copied from
                // the request. IsTransferRequest is always set true, so every transfer session
                // written here is marked as a transfer request.
                TransferDto objTransferSession = new TransferDto()
                {
                    BookingID=customerDto.BookingID,
                    PropertyID=customerDto.PropertyID,
                    RoomID=customerDto.RoomID,
                    IsTransferRequest = true,
                    LocationLink=customerDto.LocationLink,
                    TransferReqId=customerDto.TransferReqId
                };
                // The session is written before it is read back on the next line, and
                // GetCustomerTransferDetails later reads the same session.
                objRaldeviaWebsiteBase.CreateTransferSession(objTransferSession);
                // Status is not set here, so it stays success from the constructor unless an
                // earlier edit on this instance changed it.
                response.Data = objRaldeviaWebsiteBase.GetTransferSession();
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "BindCustomerTransferDetails()");
                return response;
            }
        }

        /// <summary>
        /// GetCustomerTransferDetails
        /// </summary>        
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCustomerTransferDetails")]
        [ActionName("GetCustomerTransferDetails")]
        public object GetCustomerTransferDetails()
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // The transfer session is read twice, once for the test and once for Data. With
                // none, the reply is failed with an empty object as Data.
                if (objRaldeviaWebsiteBase.GetTransferSession() != null)
                {
                    response.Status = "success";
                    response.Message = "Transfer Details Fetched Successfully !";
                    response.Data = objRaldeviaWebsiteBase.GetTransferSession();                                        
                }
                else
                {
                    response.Status = "failed";
                    response.Message = "Transfer Details Fetching Failed !";
                    // {} rather than null keeps Data an object for the client in the failed case,
                    // matching PaymentGatewayRedirection.
                    response.Data = new { };
                }
                return response;
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCustomerTransferDetails()");
                return response;
            }
        }


        /// <summary>
        ///GetTransferDetailsBasedOnPreviousBooking
        /// </summary>
        /// <param name="objCustomerDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetTransferDetailsBasedOnPreviousBooking")]
        [ActionName("GetTransferDetailsBasedPreviousBooking")]
        public object GetTransferDetailsBasedOnPreviousBooking(CustomerDto objCustomerDto)
        {
            try
            {
                // Shares the BindcustomerDetailsForEmailIdChange backend path with two other
                // actions. Its action name, GetTransferDetailsBasedPreviousBooking, differs from
                // both the route and the method name.
                return PostAPICall("api/Customer/BindcustomerDetailsForEmailIdChange", objCustomerDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetTransferDetailsBasedOnPreviousBooking()");
                return response;
            }
        }

        /// <summary>
        /// GetTransferBookingDetails
        /// </summary>
        /// <param name="objPropertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetTransferBookingDetails")]
        [ActionName("GetTransferBookingDetails")]
        public object GetTransferBookingDetails(PropertyDto objPropertyDto)
        {
            try
            {
                // Booking details for a transfer, taken from the website variant of the backend
                // query.
                return PostAPICall("CRMapi/PropertyCRM/BookingDetails_SelectForTransfer_Website", objPropertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetTransferBookingDetails()");
                return response;
            }
        }

        /// <summary>
        /// Transferbooking
        /// </summary>
        /// <param name="objPropertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/Transferbooking")]
        [ActionName("Transferbooking")]
        public object Transferbooking(PropertyDto objPropertyDto)
        {
            try
            {
                // Performs the booking transfer in the backend from the posted DTO.
                return PostAPICall("CRMapi/PropertyCRM/Transferbooking", objPropertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "Transferbooking()");
                return response;
            }
        }

        /// <summary>
        /// CancelTransferRequest
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CancelTransferRequest")]
        [ActionName("CancelTransferRequest")]
        public object CancelTransferRequest(RaldeVia.DataTransferObject.PropertyDto propertyDto)
        {
            try
            {
                // Cancels a transfer request. The transfer session set by
                // BindCustomerTransferDetails is not cleared here.
                return PostAPICall("CRMapi/PropertyCRM/CancelTransferRequest", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CancelTransferRequest()");
                return response;
            }
        }

        /// <summary>
        /// GetTransferDetails
        /// </summary>
        /// <param name="objPropertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetTransferDetails")]
        [ActionName("GetTransferDetails")]
        public object GetTransferDetails(PropertyDto objPropertyDto)
        {
            try
            {
                // Transfer details read from the backend, independent of the transfer session.
                return PostAPICall("CRMapi/PropertyCRM/GetTransferDetails", objPropertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetTransferDetails()");
                return response;
            }
        }

        /// <summary>
        ///  OfflinePaymentConfirmation
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/OfflinePaymentConfirmation")]
        [ActionName("OfflinePaymentConfirmation")]
        public object OfflinePaymentConfirmation(PropertyDto propertyDto)
        {
            try
            {
                // Always goes to the payment gateway path. Unlike the three confirmation actions,
                // it does not check the multiple-gateway flag.
                return PostAPICall("api/PaymentGateway/Payment", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "OfflinePaymentConfirmation()");
                return response;
            }
        }

        /// <summary>
        /// GetCotenantDetailsByCustomerID
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/GetCotenantDetailsByCustomerID")]
        [ActionName("GetCotenantDetailsByCustomerID")]
        public object GetCotenantDetailsByCustomerID(PropertyDto propertyDto)
        {
            try
            {
                // Co-tenants linked to the customer named in the posted DTO.
                return PostAPICall("CRMapi/PropertyCRM/GetCoTenantDetails", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetCotenantDetailsByCustomerID()");
                return response;
            }

        }

        /// <summary>
        ///  CheckCoTenantDetails
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CheckCoTenantDetails")]
        [ActionName("CheckCoTenantDetails")]
        public object CheckCoTenantDetails(PropertyDto propertyDto)
        {
            try
            {
                // Co-tenant details are validated by the backend before MapCoTenant is used to
                // insert them.
                return PostAPICall("CRMapi/PropertyCRM/ValidateCotenantDetails", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CheckCoTenantDetails()");
                return response;
            }

        }

        /// <summary>
        /// MapCoTenant
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/MapCoTenant")]
        [ActionName("MapCoTenant")]
        public object MapCoTenant(PropertyDto propertyDto)
        {
            try
            {
                // Inserts the co-tenant mapping through CoTenantsInsert, with the DTO unchanged.
                return PostAPICall("CRMapi/PropertyCRM/CoTenantsInsert", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "MapCoTenant()");
                return response;
            }
        }

        /// <summary>
        /// CoTenantResponse
        /// </summary>
        /// <param name="propertyDto"></param>
        /// <returns></returns>
        [HttpPost]
        [ResponseType(typeof(Response))]
        [Route("api/MyAccount/CoTenantResponse")]
        [ActionName("CoTenantResponse")]
        public object CoTenantResponse(PropertyDto propertyDto)
        {
            try
            {
                RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
                // Requires a logged-in user. A missing session gives null and the next line
                // throws, so nothing is posted and the reply is failed.
                CustomerDto customerObj = (CustomerDto)objRaldeviaWebsiteBase.GetUserSession();
                // The staying-alone choice is copied onto the session object and stored again, so
                // later session reads such as GetLoginDetails see it.
                customerObj.IsStayingAlone = propertyDto.IsStayingAlone;
                objRaldeviaWebsiteBase.CreateUserSession(customerObj);
                // The session is updated before the backend call, so a failed post still leaves
                // the new IsStayingAlone value in the session.
                return PostAPICall("CRMapi/PropertyCRM/CoTenantMoveInResponse", propertyDto);
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CoTenantMoveInResponse()");
                return response;
            }
        }
    }
}
