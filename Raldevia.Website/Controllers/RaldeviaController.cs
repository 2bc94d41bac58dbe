namespace Raldevia.Website.Controllers
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Raldevia.BusinessObjects;
using RaldeVia.DataTransferObject;
using Raldevia.Website.Common;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;


/// <summary>
/// Description: Contains all the CoWork website api requests and Corporate page apirequests
/// File Name: RaldeviaController.cs
/// </summary>
public class RaldeviaController : ApiControllerBase
{
  /// <summary>
  /// Holds the reply returned only from the catch blocks. Web API creates a controller per request,
  /// so a status changed in one request never carries over to another.
  /// </summary>
  Response response;

  /// <summary>
  /// Initialize the Response
  /// </summary>
  public RaldeviaController()
  {
   try
   {
    // Starts as "success" with an empty message and null Data. The catch blocks change only Status
    // and Message, so a failed reply always carries null Data.
    response = new Response
    {
     Status = "success",
     Message = "",
     Data = null
    };
   }
   catch (Exception e)
   {
    Global.utilityLog.LogErrorInfo(e, "RaldeviaController()");
   }
  }

 #region Public Methods

  /// <summary>
  /// Get listing of properties available in the currenty month
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Properties listing</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetPropertiesOfTheMonth")]
  [ActionName("GetPropertiesOfTheMonth")]
  public object GetPropertiesOfTheMonth(PropertyDto propertyDto)
  {
   // Every action below has this shape. The DTO is forwarded unchanged to one backend path, and
   // whatever PostAPICall returns goes straight back to the client. Any exception during the call
   // is answered with the shared response as a normal reply, so Status "failed" is the only error
   // marker the client sees.
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPropertiesOfTheMonth", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    // The string returned by LogErrorInfo becomes the Message sent to the caller, so whatever the
    // logger returns appears in the reply.
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetPropertiesOfTheMonth()");
    return response;
   }
  }

  /// <summary>
  /// Header search menu bind location search dropdown
  /// </summary>
  /// <returns>Master locations list </returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/LoadHeaderLocationMenu")]
  [ActionName("LoadHeaderLocationMenu")]
  public object LoadHeaderLocationMenu()
  {
   try
   {
    // The menu entry is built lazily by the first request that finds it missing.
    // CreateLocationMenuCache must store it under exactly "LocationMenu_Header", or the read below
    // finds nothing.
    if (System.Web.HttpRuntime.Cache["LocationMenu_Header"] == null)
    {
     RaldeviaWebsiteBase.CreateLocationMenuCache();
    }
    // On success the caller gets the cached value as a plain string rather than a Response, so
    // clients must handle two reply shapes. If the entry is still absent here, ToString throws
    // NullReferenceException and the catch returns the failed Response instead.
    return System.Web.HttpRuntime.Cache["LocationMenu_Header"].ToString();
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "LoadHeaderLocationMenu()");
    return response;
   }
  }

  /// <summary>
  /// From search results page if user click on any property we are calling this method
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Property Details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetPropertySearchDetails")]
  [ActionName("GetPropertySearchDetails")]
  public object GetPropertySearchDetails(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPropertyDetails_V2_Web", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetPropertySearchDetails()");
    return response;
   }
  }

  /// <summary>
  /// From search results page if user click on any property we are calling this method
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Property Details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetPropertyDetailsById")]
  [ActionName("GetPropertyDetailsById")]
  public object GetPropertyDetailsById(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPropertyDetailsByIdForWeb_V2", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetPropertySearchDetails()");
    return response;
   }
  }

  /// <summary>
  /// Get Occupancy end date and occupany Id in json format so we can bind with search form
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Occupancy details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetPropertyAvailablityDetails")]
  [ActionName("GetPropertyAvailablityDetails")]
  public object GetPropertyAvailablityDetails(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetAvailableOccupancyTypeByPropertyId_V2", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetPropertyAvailablityDetails()");
    return response;
   }
  }

  /// <summary>
  /// Get nearsby locations in json format based cordintes
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Locations List</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetNearByDetailsByCoordinates")]
  [ActionName("GetNearByDetailsByCoordinates")]
  public object GetNearByDetailsByCoordinates(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPropertyNearbyDetails", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetNearByDetailsByCoordinates()");
    return response;
   }
  }

  /// <summary>
  /// Get news coverage for location wise
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>News codverage List</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetNewsCoverage")]
  [ActionName("GetNewsCoverage")]
  public object GetNewsCoverage(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPressCoverage", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetNewsCoverage()");
    return response;
   }
  }

  
  /// <summary>
  /// Bind schedule visits time slots based on selected date
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Time Slots</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetSchedulevisitsTimeSlots")]
  [ActionName("GetSchedulevisitsTimeSlots")]
  public object GetSchedulevisitsTimeSlots(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetScheduleVisitDays", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetSchedulevisitsTimeSlots()");
    return response;
   }
  }

  /// <summary>
  /// Call schedule visits insert with selected time slot and other details
  /// </summary>
  /// <param name="customerDto"></param>
  /// <returns>Status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/PropertyScheduleVisitInsert")]
  [ActionName("PropertyScheduleVisitInsert")]
  public object PropertyScheduleVisitInsert(CustomerDto customerDto)
  {
   try
   {
    // This route takes a CustomerDto rather than a PropertyDto, so the client must post customer
    // fields here.
    return PostAPICall("CRMapi/PropertyCRM/ScheduleVisitsInsert", customerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "PropertyScheduleVisitInsert()");
    return response;
   }
  }

  /// <summary>
  /// Contact us insert in to database
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/ContactUsInsert")]
  [ActionName("ContactUsInsert")]
  public object ContactUsInsert(PropertyDto propertyDto)
  {
   try
   {
    // RegIP is always overwritten with the address the server sees for this request, so any value
    // the client sent is discarded. A request with no body binds propertyDto to null and throws
    // here, which ends in the failed Response.
    propertyDto.RegIP = HttpContext.Current.Request.UserHostAddress;
    return PostAPICall("CRMapi/PropertyCRM/ContactUsInsert", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "ContactUsInsert()");
    return response;
   }
  }

  /// <summary>
  /// Get events listings
  /// </summary>
  /// <param name="EventDto"></param>
  /// <returns>event listings</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetEvents")]
  [ActionName("GetEvents")]
  public object EventListSelectAllAndById(EventDto EventDto)
  {
   try
   {
    // The URL comes from the Route attribute, so the method can be renamed without affecting
    // clients that call api/Raldevia/GetEvents.
    return PostAPICall("CRMapi/PropertyCRM/EventListSelectAllAndById", EventDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetEvents()");
    return response;
   }
  }


  /// <summary>
  /// Get property amenities details and attributes based on locationId
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>amenities details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/CompatibilityDetailsByLocationId")]
  [ActionName("CompatibilityDetailsByLocationId")]
  public object CompatibilityDetailsByLocationId(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetCompatibilityDetails", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "CompatibilityDetailsByLocationId()");
    return response;
   }
  }

  /// <summary>
  /// Get property partners list by customerId
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Partners List</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/BindPartners")]
  [ActionName("BindPartners")]
  public object BindPartners(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPartnerDetailsByCustomerId", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "BindPartners()");
    return response;
   }
  }

  /// <summary>
  /// Checking customer WhatsApp OptIn
  /// </summary>
  /// <param name="objCustomerDto"></param>
  /// <returns>WhatsApp Opt In Status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/CheckCustomerWhatsAppOptIn")]
  [ActionName("CheckCustomerWhatsAppOptIn")]
  public object CheckCustomerWhatsAppOptIn(CustomerDto objCustomerDto)
  {
   try
   {
    return PostAPICall("CRMapi/WhatsApp/CheckCustomerWhatsAppOptIn", objCustomerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "CheckCustomerWhatsAppOptIn()");
    return response;
   }
  }

  /// <summary>
  /// Opt In Customer
  /// </summary>
  /// <param name="objCustomerDto"></param>
  /// <returns>WhatsApp Opt In</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/WhatsAppCustomerOptIn")]
  [ActionName("WhatsAppCustomerOptIn")]
  public object WhatsAppCustomerOptIn(CustomerDto objCustomerDto)
  {
   try
   {
    RaldeviaWebsiteBase objRaldeviaWebsiteBase = new RaldeviaWebsiteBase();
    // The cast relies on the ResponseType.ResponseObject argument making PostAPICall hand back a
    // Response. Any other type throws InvalidCastException, which the catch turns into the failed
    // response.
    var objResult = (Response)PostAPICall("CRMapi/WhatsApp/WhatsAppCustomerOptIn", objCustomerDto, ResponseType.ResponseObject);
    // The session is updated only when the backend reports success and RequestFrom is anything
    // other than 1. The status check ignores case. A null Status would throw here and fall into
    // the catch.
    if (objResult.Status.ToLower() == "success" && objCustomerDto.RequestFrom != 1)
    {
     // A second RaldeviaWebsiteBase instance reads the session, and objRaldeviaWebsiteBase writes
     // it back below. If the session yields null, the cast gives null and the next line throws.
     // The caller then receives "failed" even though the backend opt-in has already gone through.
     CustomerDto customerDto = (CustomerDto)new RaldeviaWebsiteBase().GetUserSession();
     customerDto.IsOptIn = true;
     // IsOptIn is changed before the session is rewritten, so later reads of the session see it as
     // true.
     objRaldeviaWebsiteBase.CreateUserSession(customerDto);
    }
    return objResult;
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "WhatsAppCustomerOptIn()");
    return response;
   }
  }

  /// <summary>
  /// Opt Out Customer
  /// </summary>
  /// <param name="objCustomerDto"></param>
  /// <returns>WhatsApp Opt Out</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/WhatsAppCustomerOptOut")]
  [ActionName("WhatsAppCustomerOptOut")]
  public object WhatsAppCustomerOptOut(CustomerDto objCustomerDto)
  {
   try
   {
    // Unlike WhatsAppCustomerOptIn, this leaves the user session unchanged. The backend Response
    // is returned exactly as received, and the same cast rule applies.
    var objResult = (Response)PostAPICall("CRMapi/WhatsApp/WhatsAppCustomerOptOut", objCustomerDto, ResponseType.ResponseObject);
    return objResult;
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "WhatsAppCustomerOptOut()");
    return response;
   }
  }

  /// <summary>
  /// Send WhatsApp Message
  /// </summary>
  /// <param name="objCustomerDto"></param>
  /// <returns></returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/SendWhatsAppMessage")]
  [ActionName("SendWhatsAppMessage")]
  public object SendWhatsAppMessage(CustomerDto objCustomerDto)
  {
   try
   {
    // Uses the same cast as the opt-in action. The backend Response is passed back untouched, with
    // no session change.
    var objResult = (Response)PostAPICall("CRMapi/WhatsApp/SendWhatsAppMessage", objCustomerDto, ResponseType.ResponseObject);
    return objResult;
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "SendWhatsAppMessage()");
    return response;
   }
  }

  /// <summary>
  /// Post API Call to get Property Rating Feed History
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Feedback Configurations</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetFeedbackMasterDetails")]
  [ActionName("GetFeedbackMasterDetails")]
  public object GetFeedbackMasterDetails(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetFeedBackSourceDetails", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetFeedbackMasterDetails()");
    return response;
   }
  }

  /// <summary>
  /// Save Survey Feedback Details
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Saved Status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/SaveFeedbackDetails")]
  [ActionName("SaveFeedbackDetails")]
  public object SaveFeedbackDetails(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/PropertyRatingFeedbackinsert", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "SaveFeedbackDetails()");
    return response;
   }
  }

  /// <summary>
  /// Call to get Event Collage images
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>collage images</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetEventCollage")]
  [ActionName("GetEventCollage")]
  public object GetEventCollage(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetEventCollageImages", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetEventCollage()");
    return response;
   }
  }

  /// <summary>
  /// Save landing page lead
  /// </summary>
  /// <param name="customerDto"></param>
  /// <returns>status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/SaveLeadDetails")]
  [ActionName("SaveLeadDetails")]
  public object SaveLeadDetails(CustomerDto customerDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/LandingPageLeadInsert", customerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "SaveLeadDetails()");
    return response;
   }
  }

  /// <summary>
  /// Get City Details using Coordinates
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>City Details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetCityByCoordinates")]
  [ActionName("GetCityByCoordinates")]
  public object GetCityByCoordinates(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/DetectCity", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetCityByCoordinates()");
    return response;
   }
  }

  /// <summary>
  /// Get suggestions Based on Search text
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Locations & Hostels</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetSuggestionsBasedonSearchText")]
  [ActionName("GetSuggestionsBasedonSearchText")]
  public object GetSuggestionsBasedonSearchText(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetSuggestionsBasedonSearch", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetSuggestionsBasedonSearchText()");
    return response;
   }
  }

  /// <summary>
  /// Get details based on place Id
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>Location details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetDetailsByPlaceId")]
  [ActionName("GetDetailsByPlaceId")]
  public object GetDetailsByPlaceId(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetLocationDetailsByPlaceId", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetDetailsByPlaceId()");
    return response;
   }
  }

  /// <summary>
  /// Get near by pro0erty based on coordinates
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>details</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetNearByPropertyByCoordinates")]
  [ActionName("GetNearByPropertyByCoordinates")]
  public object GetNearByPropertyByCoordinates(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetPropertyDetails_V2_Web_GetProperty", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetNearByPropertyByCoordinates()");
    return response;
   }
  }

  /// <summary>
  /// API get call to get Corporate page content
  /// </summary>
  /// <returns>Response Object</returns>
  [HttpGet]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetCorporatePageContent")]
  [ActionName("GetCorporatePageContent")]
  public object GetCorporatePageContent()
  {
   try
   {
    // This is the only GET forwarded to the backend. No body is sent, only the path.
    return GetAPICall("CRMapi/PropertyCRM/GetCorporatePageContent");
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetCorporatePageContent()");
    return response;
   }
  }

  #region Header Menu
  /// <summary>
  /// Call for retrieving the menu details in Header Menu
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>menu information</returns>

  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetMenuDetailsByTypeId")]
  [ActionName("GetMenuDetailsByTypeId")]
  public object GetMenuDetailsByTypeId(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/HeaderMenuDetails", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetMenuDetailsByTypeId()");
    return response;
   }

 }
  #endregion Header Menu

  #region Career
  /// <summary>
  /// Gets Carrer Masters Details
  /// </summary>
  /// <returns>Response</returns>
  [HttpGet]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetAllCareerMasters")]
  [ActionName("GetAllCareerMasters")]
  public object GetAllCareerMasters()
  {
   try
   {
    // The Career paths use an "api/" prefix instead of "CRMapi/". When editing, keep each path
    // matching its backend route exactly.
    return GetAPICall("api/Career/GetCareerMasters");
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetAllCareerMasters()");
    return response;
   }

  }

  /// <summary>
  /// Gets the Job details for effective selected locations in corporate careers
  /// </summary>
  /// <param name="objCareerDto"></param>
  /// <returns>Response</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetCareerJobs")]
  [ActionName("GetCareerJobs")]
  public object GetCareerJobs(CareerDto objCareerDto)
  {
   try
   {
    return PostAPICall("api/Career/GetAllJobs", objCareerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetJobDetails()");
    return response;
   }
  }

  /// <summary>
  /// Candidate details Insert
  /// </summary>
  /// <param name="objCareerDto"></param>
  /// <returns>Response</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/CandidateDetailsInsert")]
  [ActionName("CandidateDetailsInsert")]
  public object CandidateDetailsInsert(CareerDto objCareerDto)
  {
   try
   {
    return PostAPICall("api/Career/CandidateInsert", objCareerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "CandidateDetailsInsert()");
    return response;
   }
  }
  #endregion Career

  /// <summary>
  /// Get All Achievement Images From Api
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>objResponse</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetAchievements")]
  [ActionName("GetAchievements")]
  public object GetAchievements(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetAchievementImages", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetAchievementImages()");
    return response;
   }
  }

  /// <summary>
  /// Get Achievement Images For Achievement Id From API
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>objResponse</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetAchievementImagesForAchievementId")]
  [ActionName("GetAchievementImagesForAchievementId")]
  public object GetAchievementImagesForAchievementId(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetAchievementImagesForAchievementId", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetAchievementImagesForAchievementId()");
    return response;
   }
  }
  /// <summary>
  /// API post call to get Social Media page content
  /// </summary>
  /// <returns>Response Object</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetSocialMediaPosts")]
  [ActionName("GetSocialMediaPosts")]
  public object GetSocialMediaPosts(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetSocialMediaPageImages", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetSocialMediaPosts()");
    return response;
   }
  }

  #region Food Menu
  /// <summary>
  /// Call the food menu details by location identifier and property identifier
  /// </summary>
  /// <param name="propertyDto"></param>
  /// <returns>food menu listing</returns>

  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetFoodMenuDetails")]
  [ActionName("GetFoodMenuDetails")]
  public object GetFoodMenuDetails(PropertyDto propertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/Food/FoodMenu", propertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetFoodMenuDetails()");
    return response;
   }
  }
  #endregion Food Menu

  /// <summary>
  /// Call to get VirtualRealityImages
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>Virtual Reality images for Selected Property</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/GetVirtualRealityImagesForProperty")]
  [ActionName("GetVirtualRealityImagesForProperty")]
  public object GetVirtualRealityImagesForProperty(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("CRMapi/PropertyCRM/GetVirtualRealityImagesForProperty", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "GetVirtualRealityImagesForProperty()");
    return response;
   }
  }

  #region Solar Stars Contest
  /// <summary>
  /// Get all contest from contest master table
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>Response</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/BindContests")]
  [ActionName("BindContests")]
  public object BindContests(PropertyDto objPropertyDto)
  {
   try
   {
    // The contest calls also use "api/Property/" paths rather than the CRMapi ones.
    return PostAPICall("api/Property/GetContestDetails", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "BindContests()");
    return response;
   }
  }


  /// <summary>
  /// Get contest sub images using contestid from contest master
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>Response</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/BindImagesForContestId")]
  [ActionName("BindImagesForContestId")]
  public object BindImagesForContestId(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("api/Property/GetImagesForContestId", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "BindImagesForContestId()");
    return response;
   }
  }


  /// <summary>
  /// Inset contest details using contest id from contest master table
  /// </summary>
  /// <param name="objPropertyDto"></param>
  /// <returns>Response</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/Raldevia/ContestInsert")]
  [ActionName("ContestInsert")]
  public object ContestInsert(PropertyDto objPropertyDto)
  {
   try
   {
    return PostAPICall("api/Property/InsertContestCustomer", objPropertyDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "ContestInsert()");
    return response;
   }
  }
  #endregion  Solar Stars Contest

  #endregion Public Methods
 }

/// <summary>
/// A separate controller whose routes sit under api/CoWork. It keeps the same shared-response
/// pattern as RaldeviaController.
/// </summary>
public class CoWorkController : ApiControllerBase
{
  Response response;

  /// <summary>
  /// Initialize the Response
  /// </summary>
  public CoWorkController()
  {
   try
   {
    // Same starting state as in RaldeviaController. The catch below changes only Status and
    // Message.
    response = new Response
    {
     Status = "success",
     Message = "",
     Data = null
    };
   }
   catch (Exception e)
   {
    Global.utilityLog.LogErrorInfo(e, "MyAccountController()");
   }
  }

  #region Public Methods

  /// <summary>
  /// CoWork Book a tour for any working space or for contact us
  /// </summary>
  /// <param name="customerDto"></param>
  /// <returns>Status</returns>
  [HttpPost]
  [ResponseType(typeof(Response))]
  [Route("api/CoWork/BookaTour")]
  [ActionName("BookaTour")]
  public object BookaTour(CustomerDto customerDto)
  {
   try
   {
    // Tour bookings and contact requests both go to this one enquiry insert. Nothing here tells
    // them apart, so any distinction has to travel inside customerDto.
    return PostAPICall("CRMapi/CoWork/EnquiryFormInsert", customerDto);
   }
   catch (Exception e)
   {
    response.Status = "failed";
    response.Message = Global.utilityLog.LogErrorInfo(e, "BookaTour()");
    return response;
   }
  }
  #endregion Public Methods
 }
}
