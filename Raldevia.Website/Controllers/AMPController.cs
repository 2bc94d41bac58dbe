/*
 * Serves the JSON endpoints behind AMP landing pages: lookups for locations, properties, visit
 * time slots and a default date, plus lead-capture forms and OTP confirmation. Each action builds
 * a DTO from query or form values and forwards it to the CRM API through
 * ApiControllerBase.PostAPICall. It then reshapes the Response that comes back. The lead actions
 * store UTM and gclid values as two-day cookies, request an OTP and insert the lead. They then
 * keep the OtpDto and CustomerDto in session and reply with AMP redirect headers.
 * VerifyOTPWithInsert has to run after one of them in the same session, because it checks the
 * typed OTP against that session state before posting questionnaire answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using RaldeVia.DataTransferObject;
using Newtonsoft.Json;
using Raldevia.Website.Common;
using System.Data.SqlTypes;

namespace Raldevia.Website.Controllers
{
    /// <summary>
    /// Each action catches its own exceptions, logs them through Global.utilityLog and returns the
    /// failed Response object instead of letting the error reach Web API.
    /// </summary>
    public class AMPController : ApiControllerBase
    {
        #region Class variable definitions
        /// <summary>
        /// Per-instance result object. The constructor presets it to success with no data, and the
        /// lead actions overwrite it with each CRM reply. Every catch block sets it to failed, puts
        /// the logged error text in Message and returns it as the body.
        /// </summary>
        RaldeVia.DataTransferObject.Response response;

        /// <summary>
        /// Relative CRM endpoint paths that PostAPICall appends to Global.apiBaseUrl. They are
        /// static and shared by all instances, and the constructor assigns the same literals to
        /// them on every construction.
        /// </summary>
        protected internal static string urlLeadInsert = string.Empty;
        protected internal static string urlLeadUpdate = string.Empty;
        protected internal static string urlOtpVerification = string.Empty;
        protected internal static string urlPropertyScheduleVisitInsert = string.Empty;
        protected internal static string ApiURLLeadInsertWithScheduleVisit = string.Empty;
        protected internal static string ApiURLQuestionnaireInsert = string.Empty;
        #endregion

        #region Constructors
        public AMPController()
        {
            // A failure here is only logged, so construction still completes.
            try
            {
                response = new RaldeVia.DataTransferObject.Response();
                response.Status = "success";
                response.Message = string.Empty;
                response.Data = null;

                urlLeadInsert = "CRMapi/PropertyCRM/LandingPageLeadInsert";
                urlLeadUpdate = "CRMapi/PropertyCRM/LandingPageLeadUpdate";
                urlOtpVerification = "api/Customer/OTPVerification";
                urlPropertyScheduleVisitInsert = "CRMapi/PropertyCRM/ScheduleVisitsInsert";
                ApiURLLeadInsertWithScheduleVisit = "CRMapi/PropertyCRM/LandingPageLeadInsertWithScheduleVisit";
                ApiURLQuestionnaireInsert = "CRMapi/PropertyCRM/LandingPageQuestionnaireInsert";
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "RaldeviaController()");
            }
        }
        #endregion

        #region ControllerMethods

        /// <summary>
        /// Passes the three id lists unchanged as MenuTypeIds, ParentMenuIds and ExcludedIds to the
        /// header-menu CRM endpoint. No parsing or validation happens here.
        /// </summary>
        [Route("api/AMP/GetLocations")][HttpGet][ResponseType(typeof(RaldeVia.DataTransferObject.Response))][ActionName("GetLocations")]
        public object GetLocations(string TypeIds, string ParentIds, string ExcludedIds)
        {
            try
            {
                RaldeVia.DataTransferObject.PropertyDto inputObject = new RaldeVia.DataTransferObject.PropertyDto()
                {
                    MenuTypeIds = TypeIds,
                    ParentMenuIds = ParentIds,
                    ExcludedIds = ExcludedIds
                };
                var responseObj = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall("CRMapi/PropertyCRM/HeaderMenuDetails", inputObject, ResponseType.ResponseObject);
                // Status is compared case-sensitively here, so only the exact lowercase "success"
                // returns Data. Any other status returns an empty array, which keeps the body
                // list-shaped for the AMP client unless an exception occurs.
                if (responseObj.Status == "success")
                    return Ok(responseObj.Data);
                return Ok(new object[] { });
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetLocations()");
                return response;
            }
        }

        /// <summary>
        /// Sends latitude and longitude as the raw query strings. No numeric parsing or range check
        /// happens here, so whatever the query holds, including null, reaches the CRM endpoint.
        /// </summary>
        [Route("api/AMP/GetProperties")][HttpGet][ResponseType(typeof(RaldeVia.DataTransferObject.Response))][ActionName("GetProperties")]
        public object GetProperties(string lat, string strlong)
        {
            try
            {
                RaldeVia.DataTransferObject.PropertyDto inputObject = new RaldeVia.DataTransferObject.PropertyDto()
                {
                    Latitude = lat,
                    Longitude = strlong
                };
                var responseObj = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall("CRMapi/PropertyCRM/GetPropertyDetails_V2_Web_GetProperty", inputObject, ResponseType.ResponseObject);
                // Same shaping as GetLocations: Data on an exact "success", otherwise an empty
                // array.
                if (responseObj.Status == "success")
                    return Ok(responseObj.Data);
                return Ok(new object[] { });
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetProperties()");
                return response;
            }
        }

        /// <summary>
        /// Asks the CRM for the visit schedule of one property on the given date and returns its
        /// Data, or an empty array when the status is not exactly "success".
        /// </summary>
        [Route("api/AMP/GetScheduleVisitTimeSlots"), HttpGet, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("GetScheduleVisitTimeSlots")]
        public object GetScheduleVisitTimeSlots(string ScheduleDate, string PropertyId)
        {
            try
            {
                // Convert.ToInt64 maps a missing PropertyId (null) to 0 and throws FormatException
                // on non-numeric text. That exception lands in the catch, which returns the failed
                // Response.
                PropertyDto inputObject = new PropertyDto()
                {
                    Date = ScheduleDate,
                    PropertyID = Convert.ToInt64(PropertyId)
                };
                var responseObj = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall("CRMapi/PropertyCRM/GetScheduleVisitDays", inputObject, ResponseType.ResponseObject);
                if (responseObj.Status == "success")
                    return Ok(responseObj.Data);
                return Ok(new object[] { });
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "GetProperties()");
                return response;
            }
        }

        /// <summary>
        /// ConfigDate is never read, so the reply always holds the server's current local date.
        /// </summary>
        [Route("api/AMP/DatepickerConfig"), HttpGet, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("DatepickerConfig")]
        public object DatepickerConfig(string ConfigDate)
        {
            try
            {
                // The format dd-MMM-yyyy gives a two-digit day, a month abbreviation taken from
                // the current culture, and a four-digit year, joined by hyphens.
                DateTime dtNow = DateTime.Now;
                return new
                {
                    DefaultDate = dtNow.ToString("dd-MMM-yyyy")
                };
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "DatepickerConfig()");
                return response;
            }
        }

        /// <summary>
        /// Handles the cowork enquiry form. It stores the tracking cookies, inserts the enquiry,
        /// requests an OTP for it, and on success leaves the OTP and customer in session before
        /// redirecting the AMP form with ?isverify=0.
        /// </summary>
        [Route("api/AMP/CoworkLeadInsert"), HttpPost, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("CoworkLeadInsert")]
        public object CoworkLeadInsert()
        {
            try
            {
                // The cookies expire two days from now in server-local time. Path is the current
                // request path, so the browser sends them back only to this route and paths below
                // it.
                DateTime nextday = DateTime.Now.AddDays(2);
                // A missing form field gives a null cookie value, and the cookie is still added.
                HttpCookie Cookieutm_source = new HttpCookie("utm_source")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["utm_source"]
                };
                HttpContext.Current.Response.Cookies.Add(Cookieutm_source);

                HttpCookie Cookieutm_campaign = new HttpCookie("utm_campaign")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["utm_campaign"]
                };
                HttpContext.Current.Response.Cookies.Add(Cookieutm_campaign);

                HttpCookie Cookieutm_medium = new HttpCookie("utm_medium")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["utm_medium"]
                };
                HttpContext.Current.Response.Cookies.Add(Cookieutm_medium);

                HttpCookie Cookieutm_keyword = new HttpCookie("utm_keyword")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["utm_keyword"]
                };
                HttpContext.Current.Response.Cookies.Add(Cookieutm_keyword);

                HttpCookie Cookiegclid = new HttpCookie("gclid")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["gclid"]
                };
                HttpContext.Current.Response.Cookies.Add(Cookiegclid);

                // ddlLocations must be "id,name": "12,Central" gives PropertyID 12 and
                // LocationName "Central". No comma throws IndexOutOfRangeException, a missing
                // field throws NullReferenceException, and a non-numeric id throws
                // FormatException; all of these end in the catch. Here the UTM fields fall back to
                // empty strings, unlike the cookie values.
                RaldeVia.DataTransferObject.CustomerDto objCustomerDto = new CustomerDto
                {
                    Name = HttpContext.Current.Request.Form["txtName"],
                    Mobile = HttpContext.Current.Request.Form["txtMobileNumber"],
                    Email = HttpContext.Current.Request.Form["txtEmail"],
                    Phone = HttpContext.Current.Request.Form["txtMobileNumber"],
                    PropertyID = Convert.ToInt64(HttpContext.Current.Request.Form["ddlLocations"].Split(',')[0]),
                    LocationName = HttpContext.Current.Request.Form["ddlLocations"].Split(',')[1],
                    LeadSource = "Cowork AdWords",
                    UTM_Source = HttpContext.Current.Request.Form["utm_source"] ?? string.Empty,
                    UTM_Campaign = HttpContext.Current.Request.Form["utm_campaign"] ?? string.Empty,
                    UTM_Medium = HttpContext.Current.Request.Form["utm_medium"] ?? string.Empty,
                    UTM_Keyword = HttpContext.Current.Request.Form["utm_keyword"] ?? string.Empty,
                    GCLID = HttpContext.Current.Request.Form["gclid"] ?? string.Empty,
                    PageType = 2
                };
                // The first CRM call creates the cowork enquiry. Its Data is then read as the lead
                // id for the OTP step.
                response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall("CRMapi/CoWork/EnquiryFormInsert", objCustomerDto, ResponseType.ResponseObject);
                if (response.Status == "success")
                {
                    // TypeId, ZohoLeadId and RedirectURL are set only after the enquiry insert
                    // succeeds. They therefore go to the OTP endpoint but not to
                    // EnquiryFormInsert.
                    objCustomerDto.TypeId = 1;
                    objCustomerDto.ZohoLeadId = response.Data.ToString();
                    objCustomerDto.RedirectURL = "/cowork247";
                    // Requests an OTP. Data comes back as a JSON token, and ToString turns it back
                    // into JSON text so it can be deserialized into OtpDto.
                    response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, ResponseType.ResponseObject);
                    if (response.Status == "success")
                    {
                        OtpDto objOtpDto = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());
                        // The OtpDto is written directly under the "objOtpDto" key here, while the
                        // other lead actions go through CreateOTPSession. The customer goes under
                        // the same "objCustomerDto" key that VerifyOTP reads.
                        HttpContext.Current.Session["objOtpDto"] = objOtpDto;
                        HttpContext.Current.Session["objCustomerDto"] = objCustomerDto;
                        // AMP-Redirect-To tells the AMP form where to navigate after submit: site
                        // URL plus the form's redirectURL plus "?isverify=0".
                        // AMP-Access-Control-Allow-Source-Origin is the AMP CORS header for form
                        // posts, and Access-Control-Expose-Headers lets the browser read both
                        // headers.
                        HttpContext.Current.Response.Headers.Add("AMP-Redirect-To", Global.websiteURL + HttpContext.Current.Request.Form["redirectURL"] + "?isverify=0");
                        HttpContext.Current.Response.Headers.Add("AMP-Access-Control-Allow-Source-Origin", "*");
                        HttpContext.Current.Response.Headers.Add("Access-Control-Expose-Headers", "AMP-Redirect-To, AMP-Access-Control-Allow-Source-Origin");
                        HttpContext.Current.Response.Headers.Add("Content-type", "text/json");
                    }
                }
                // response holds whichever CRM call ran last. So a failed enquiry insert or a
                // failed OTP request produces 417 Expectation Failed carrying that call's Message.
                return response.Status == "success" ? Ok() : Request.CreateResponse(HttpStatusCode.ExpectationFailed, new HttpError(response.Message));
            }
            catch (Exception ex)
            {
                // Only Status and Message are overwritten, so an earlier CRM reply's Data can
                // still be present in the returned object.
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "CoworkLeadInsert()");
                return response;
            }
        }

        /// <summary>
        /// Handles the newer landing-page form. It stores the tracking cookies, builds a lead whose
        /// location comes from a query-like ddlLocations value, and adds a scheduled visit when a
        /// property is chosen. It then requests an OTP, inserts the lead with the visit, and keeps
        /// both objects in session for VerifyOTP.
        /// </summary>
        [Route("api/AMP/LandingPageLeadCapture"), HttpPost, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("LandingPageLeadCapture")]
        public object LandingPageLeadCapture()
        {
            try
            {
                // frm is used only by the first three cookies; the rest of the method reads
                // HttpContext.Current.Request.Form directly, which is the same collection.
                NameValueCollection frm = HttpContext.Current.Request.Form;
                var nextday = DateTime.Now.AddDays(2);

                var cookieutmsource = new HttpCookie("utm_source")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_source"] // values could have special symbols
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmsource);

                var cookieutmcampaign = new HttpCookie("utm_campaign")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_campaign"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmcampaign);

                var cookieutmmedium = new HttpCookie("utm_medium")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_medium"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmmedium);

                var cookieutmkeyword = new HttpCookie("utm_keyword")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["utm_keyword"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmkeyword);

                var cookiegclid = new HttpCookie("gclid")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = HttpContext.Current.Request.Form["gclid"]
                };
                HttpContext.Current.Response.Cookies.Add(cookiegclid);

                // ddlLocations is treated as an &-separated query, and the value of its fourth
                // pair becomes LocationName: "a=1&b=2&c=3&loc=Central" gives "Central". Fewer than
                // four pairs, or a fourth pair without "=", throws into the catch. The text is not
                // URL-decoded. The whole string is also kept as RedirectURL, which VerifyOTP
                // appends after "search".
                RaldeVia.DataTransferObject.CustomerDto objCustomerDto = new RaldeVia.DataTransferObject.CustomerDto
                {
                    Mobile = HttpContext.Current.Request.Form["txtMobileNumber"],
                    Name = HttpContext.Current.Request.Form["txtName"],
                    TypeId = 1,
                    Phone = HttpContext.Current.Request.Form["txtMobileNumber"],
                    Email = HttpContext.Current.Request.Form["txtEmail"],
                    LocationName = HttpContext.Current.Request.Form["ddlLocations"].Split('&')[3].Split('=')[1],
                    Mobile_Number_Validated = false,
                    LeadSource = "Adwords",
                    RedirectURL = HttpContext.Current.Request.Form["ddlLocations"],
                    PageType = 1,
                    IsVisitScheduled = false,
                    UTM_Source = HttpContext.Current.Request.Form["utm_source"],
                    UTM_Campaign = HttpContext.Current.Request.Form["utm_campaign"],
                    UTM_Medium = HttpContext.Current.Request.Form["utm_medium"],
                    UTM_Keyword = HttpContext.Current.Request.Form["utm_keyword"],
                    GCLID = HttpContext.Current.Request.Form["gclid"]
                };

                // A visit is scheduled only when ddlProperties is non-empty and its leading id is
                // positive. "7,Tower A" gives LocationId 7 and PropertyName "Tower A", while
                // "0,Any" skips the block. Inside the block, ddlTimeSlots must also be "id,time"
                // or the parsing throws.
                if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["ddlProperties"]) && Convert.ToInt64(HttpContext.Current.Request.Form["ddlProperties"].Split(',')[0]) > 0)
                {
                    objCustomerDto.LeadSource = "Direct Adwords";
                    objCustomerDto.LocationId = Convert.ToInt64(HttpContext.Current.Request.Form["ddlProperties"].Split(',')[0]);
                    objCustomerDto.PropertyName = HttpContext.Current.Request.Form["ddlProperties"].Split(',')[1];
                    objCustomerDto.PickupDate = HttpContext.Current.Request.Form["txtScheduleDate"];
                    objCustomerDto.PickupTimeId = Convert.ToInt32(HttpContext.Current.Request.Form["ddlTimeSlots"].Split(',')[0]);
                    objCustomerDto.VisitTime = HttpContext.Current.Request.Form["ddlTimeSlots"].Split(',')[1];
                    // The summary is written into Description. For example, PropertyName "Tower A"
                    // and VisitTime "10:00" give "Property Name: Tower A; Schedule Date: "
                    // followed by txtScheduleDate, a space and "10:00".
                    objCustomerDto.Description = "Property Name: " + objCustomerDto.PropertyName + "; Schedule Date: " + objCustomerDto.PickupDate + " " + objCustomerDto.VisitTime;
                    objCustomerDto.IsVisitScheduled = true;
                }
                // The OTP is requested before the lead is inserted. The OtpDto stays in a local
                // variable until the insert succeeds, so a failed insert leaves no new OTP in
                // session.
                response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, ResponseType.ResponseObject);
                if (response.Status.ToLower() == "success")
                {
                    RaldeviaWebsiteBase objCommon = new RaldeviaWebsiteBase();
                    OtpDto objOtpDto = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());

                    // Posts the same DTO to the combined lead-and-visit endpoint. The returned
                    // CustomerDto supplies the CRM ids and whether a visit was actually scheduled.
                    response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(ApiURLLeadInsertWithScheduleVisit, objCustomerDto, ResponseType.ResponseObject);
                    if (response.Status.ToLower() == "success")
                    {
                        CustomerDto objCustDto = JsonConvert.DeserializeObject<CustomerDto>(response.Data.ToString());
                        objCustomerDto.ZohoLeadId = objCustDto.ZohoLeadId;
                        objCustomerDto.LeadId = objCustDto.LeadId;
                        objCustomerDto.IsVisitScheduled = objCustDto.IsVisitScheduled;

                        // CreateOTPSession receives the OtpDto. VerifyOTP compares against what
                        // GetOTPSession returns and also needs objCustomerDto in session.
                        objCommon.CreateOTPSession(objOtpDto);
                        HttpContext.Current.Session["objCustomerDto"] = objCustomerDto;
                        // Unlike CoworkLeadInsert, no "?isverify=0" is added to the redirect.
                        HttpContext.Current.Response.Headers.Add("AMP-Redirect-To", Global.websiteURL + HttpContext.Current.Request.Form["redirectURL"]);
                        HttpContext.Current.Response.Headers.Add("AMP-Access-Control-Allow-Source-Origin", "*");
                        HttpContext.Current.Response.Headers.Add("Access-Control-Expose-Headers", "AMP-Redirect-To, AMP-Access-Control-Allow-Source-Origin");
                        HttpContext.Current.Response.Headers.Add("Content-type", "text/json");
                    }
                }
                // Status is lowercased before the check, so "Success" also counts. A null Status
                // makes ToLower throw, and the catch handles it.
                return response.Status.ToLower() == "success" ? Ok() : Request.CreateResponse(HttpStatusCode.ExpectationFailed, new HttpError(response.Message));
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "LandingPageLeadCapture()");
                return response;
            }
        }

        /// <summary>
        /// Checks the posted txtOTP against the OTP held in session and marks the session customer
        /// as validated. It posts that customer to the OTP endpoint again, sends any questionnaire
        /// answers, then redirects the AMP form to the search page. The reply is 200 with AMP
        /// headers on success, 404 for a wrong OTP or a missing session customer, and 417 when the
        /// CRM rejects the validation or anything throws.
        /// </summary>
        [Route("api/AMP/VerifyOTPWithInsert"), HttpPost, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("VerifyOTPWithInsert")]
        public HttpResponseMessage VerifyOTP()
        {
            string resultMessage = string.Empty;
            try
            {
                OtpDto objOtpFrm = new OtpDto();
                RaldeVia.DataTransferObject.Response objRes;

                RaldeviaWebsiteBase objRaldeViaWebsiteBase = new RaldeviaWebsiteBase();
                OtpDto objOtpSess = (OtpDto)objRaldeViaWebsiteBase.GetOTPSession();

                // Convert.ToInt32 turns a missing txtOTP into 0 and throws FormatException on
                // non-numeric text. A null session OtpDto makes the comparison throw. Both cases
                // reach the outer catch and return 417 with the exception message.
                objOtpFrm.OTP = Convert.ToInt32(HttpContext.Current.Request.Form["txtOTP"]);
                if (objOtpSess.OTP == objOtpFrm.OTP && HttpContext.Current.Session["objCustomerDto"] != null)
                {
                    resultMessage = "Valid OTP";
                    RaldeVia.DataTransferObject.CustomerDto objCustomerDtoSession = (RaldeVia.DataTransferObject.CustomerDto)HttpContext.Current.Session["objCustomerDto"];
                    // The session OTP record's Id is copied onto the customer and
                    // Mobile_Number_Validated is set, so this second post to the same endpoint
                    // carries the verified state.
                    objCustomerDtoSession.id = objOtpSess.Id.ToString();
                    objCustomerDtoSession.Mobile_Number_Validated = true;
                    try
                    {
                        //sending the details to OTP validate date
                        objRes = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDtoSession, ResponseType.ResponseObject);
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "VerifyOTP.urlOtpVerificationAPICall()");
                        // Rethrown after logging so the outer catch turns it into a 417 reply.
                        throw;
                    }
                    // A rejected validation stops the flow before any questionnaire answers are
                    // sent.
                    if (objRes.Status.ToLower() != "success")
                        return Request.CreateResponse(HttpStatusCode.ExpectationFailed, new HttpError(objRes.Message));
                    //inserting the questionnaire details in the end
                    List<RaldeVia.DataTransferObject.Questionnaire> questionnaireList = new List<RaldeVia.DataTransferObject.Questionnaire>();
                    // Each question is added only when its field is non-empty, so the list holds
                    // zero to five entries with fixed QuestionIDs 1 to 5. For accommodation, only
                    // the text before the first comma is kept and OtherAccomdation is appended
                    // with no separator: "Other,x" plus "Hostel" gives "OtherHostel".
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["txtAccomdationType"]))
                    {
                        RaldeVia.DataTransferObject.Questionnaire q1 = new RaldeVia.DataTransferObject.Questionnaire()
                        {
                            QuestionID = 1,
                            Answers = HttpContext.Current.Request.Form["txtAccomdationType"].Split(',')[0] + HttpContext.Current.Request.Form["OtherAccomdation"]
                        };
                        questionnaireList.Add(q1);
                    }

                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["AgeGroup"]))
                    {
                        RaldeVia.DataTransferObject.Questionnaire q2 = new RaldeVia.DataTransferObject.Questionnaire()
                        {
                            QuestionID = 2,
                            Answers = HttpContext.Current.Request.Form["AgeGroup"]
                        };
                        questionnaireList.Add(q2);
                    }

                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["MaritalStatus"]))
                    {
                        RaldeVia.DataTransferObject.Questionnaire q3 = new RaldeVia.DataTransferObject.Questionnaire()
                        {
                            QuestionID = 3,
                            Answers = HttpContext.Current.Request.Form["MaritalStatus"]
                        };
                        questionnaireList.Add(q3);
                    }

                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["Budget"]))
                    {
                        RaldeVia.DataTransferObject.Questionnaire q4 = new RaldeVia.DataTransferObject.Questionnaire()
                        {
                            QuestionID = 4,
                            Answers = HttpContext.Current.Request.Form["Budget"]
                        };
                        questionnaireList.Add(q4);
                    }

                    // Job status follows the same pattern: the text before the first comma plus
                    // OrganizationName, with no separator.
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["rdJobStatus"]))
                    {
                        RaldeVia.DataTransferObject.Questionnaire q5 = new RaldeVia.DataTransferObject.Questionnaire()
                        {
                            QuestionID = 5,
                            Answers = HttpContext.Current.Request.Form["rdJobStatus"].Split(',')[0] + HttpContext.Current.Request.Form["OrganizationName"]
                        };
                        questionnaireList.Add(q5);
                    }
                    objCustomerDtoSession.QuestionnaireList = questionnaireList;
                    try
                    {
                        // With two arguments this binds to the overload that returns the raw
                        // HttpResponseMessage, and the result is discarded. Any exception is only
                        // logged, so the user is redirected whatever happens to the questionnaire.
                        ApiControllerBase.PostAPICall(ApiURLQuestionnaireInsert, objCustomerDtoSession);
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "VerifyOTP()");
                    }
                    //redirecting to the success page on valid OTP
                    var resp = Request.CreateResponse(HttpStatusCode.OK, resultMessage);
                    resp.Content.Headers.ContentType = new MediaTypeHeaderValue("text/json");
                    // The redirect target is the site URL plus "search" plus the RedirectURL saved
                    // at capture time, which is the ddlLocations or preferred-location value.
                    resp.Headers.Add("AMP-Redirect-To", Global.websiteURL + "search" + objCustomerDtoSession.RedirectURL);
                    resp.Headers.Add("AMP-Access-Control-Allow-Source-Origin", "*");
                    resp.Headers.Add("Access-Control-Expose-Headers", "AMP-Redirect-To, AMP-Access-Control-Allow-Source-Origin");
                    return resp;
                }
                else
                    resultMessage = "Invalid OTP";
                // Reached for a mismatched OTP or when objCustomerDto is missing from session.
                HttpError err = new HttpError(resultMessage);
                return Request.CreateResponse(HttpStatusCode.NotFound, err);
            }
            catch (Exception ex)
            {
                resultMessage = ex.Message;
                HttpError err = new HttpError(resultMessage);
                return Request.CreateResponse(HttpStatusCode.ExpectationFailed, err);
            }
        }

        /// <summary>
        /// Same flow as LandingPageLeadCapture, but for the form with customer_* field names and a
        /// preferred-location value. It never schedules a visit.
        /// </summary>
        [Route("api/AMP/LeadCapture"), HttpPost, ResponseType(typeof(RaldeVia.DataTransferObject.Response)), ActionName("LeadCapture")]
        public object LeadCapture()
        {
            try
            {
                NameValueCollection frm = HttpContext.Current.Request.Form;
                var nextday = DateTime.Now.AddDays(2);

                var cookieutmsource = new HttpCookie("utm_source")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_source"] // values could have special symbols
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmsource);

                var cookieutmcampaign = new HttpCookie("utm_campaign")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_campaign"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmcampaign);

                var cookieutmmedium = new HttpCookie("utm_medium")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_medium"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmmedium);

                var cookieutmkeyword = new HttpCookie("utm_keyword")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["utm_keyword"]
                };
                HttpContext.Current.Response.Cookies.Add(cookieutmkeyword);

                var cookiegclid = new HttpCookie("gclid")
                {
                    Expires = nextday,
                    Path = HttpContext.Current.Request.Path,
                    Value = frm["gclid"]
                };
                HttpContext.Current.Response.Cookies.Add(cookiegclid);

                // preferred-location is parsed as a query string, so its values are URL-decoded:
                // "city=1&loc=New%20Town" gives loc "New Town". A missing field passes null, which
                // ParseQueryString rejects with ArgumentNullException, caught below. A missing loc
                // key just leaves LocationName null.
                NameValueCollection queryString = HttpUtility.ParseQueryString(frm["preferred-location"]);

                RaldeVia.DataTransferObject.CustomerDto objCustomerDto = new RaldeVia.DataTransferObject.CustomerDto
                {
                    Mobile = frm["customer_mobile"],
                    Name = frm["customer_name"],
                    TypeId = 1,
                    Phone = frm["customer_mobile"],
                    Email = frm["customer_email"],
                    LocationName = queryString["loc"],
                    Mobile_Number_Validated = false,
                    LeadSource = "Adwords",
                    RedirectURL = frm["preferred-location"],
                    PageType = 1,
                    IsVisitScheduled = false, // old landing page we have not created any option to select visit schedule. hence changing to false
                    UTM_Source = frm["utm_source"],
                    UTM_Campaign = frm["utm_campaign"],
                    UTM_Medium = frm["utm_medium"],
                    UTM_Keyword = frm["utm_keyword"],
                    GCLID = frm["gclid"]
                };

                // As in LandingPageLeadCapture, the OTP is requested first, and the session is
                // written only after the lead insert succeeds.
                response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, ResponseType.ResponseObject);
                if (response.Status.ToLower() == "success")
                {
                    RaldeviaWebsiteBase objCommon = new RaldeviaWebsiteBase();
                    OtpDto objOtpDto = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());

                    response = (RaldeVia.DataTransferObject.Response)ApiControllerBase.PostAPICall(ApiURLLeadInsertWithScheduleVisit, objCustomerDto, ResponseType.ResponseObject);
                    if (response.Status.ToLower() == "success")
                    {
                        CustomerDto objCustDto = JsonConvert.DeserializeObject<CustomerDto>(response.Data.ToString());
                        objCustomerDto.ZohoLeadId = objCustDto.ZohoLeadId;
                        objCustomerDto.LeadId = objCustDto.LeadId;
                        objCustomerDto.IsVisitScheduled = objCustDto.IsVisitScheduled;

                        objCommon.CreateOTPSession(objOtpDto);
                        HttpContext.Current.Session["objCustomerDto"] = objCustomerDto;
                        // Trailing slashes are trimmed from Global.websiteURL before redirectURL
                        // is appended, so a redirectURL that starts with "/" joins with exactly
                        // one slash.
                        HttpContext.Current.Response.Headers.Add("AMP-Redirect-To", Global.websiteURL.Trim('/') + frm["redirectURL"]);
                        HttpContext.Current.Response.Headers.Add("AMP-Access-Control-Allow-Source-Origin", "*");
                        HttpContext.Current.Response.Headers.Add("Access-Control-Expose-Headers", "AMP-Redirect-To, AMP-Access-Control-Allow-Source-Origin");
                        HttpContext.Current.Response.Headers.Add("Content-type", "text/json");
                    }
                }
                // The status is lowercased before comparing; anything other than success returns
                // 417 with the last call's Message.
                return response.Status.ToLower() == "success" ? Ok() : Request.CreateResponse(HttpStatusCode.ExpectationFailed, new HttpError(response.Message));
            }
            catch (Exception ex)
            {
                response.Status = "failed";
                response.Message = Global.utilityLog.LogErrorInfo(ex, "LeadCapture()");
                return response;
            }
        }
        #endregion
    }
}
