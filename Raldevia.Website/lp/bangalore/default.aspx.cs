/*
 * Runs a landing-page enquiry form with mobile OTP verification over two postbacks.
 * btnSubmit_Click requests an OTP for the entered mobile number and records the lead through the
 * CRM API. It keeps the returned OtpDto and the customer in Session, then swaps the visible form
 * to OTP entry. On the OTP postback, cusCustom_ServerValidate checks the entered code against the
 * session OtpDto. btnOtpSubmit_Click then marks the number validated, posts it back and updates
 * the lead. Errors are logged and shown in lblInformation.
 */
using RaldeVia.DataTransferObject;
using Raldevia.Website.lp.Common;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Raldevia.Website.lp.bangalore
{
    public partial class _default : CommonLP
    {

        protected void Page_Load(object sender, EventArgs e)
        {


        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                Response resp;
                string LeadId = string.Empty;
                objCustomerDto.TypeId = 1;
                objCustomerDto.Mobile = txtMobileNumber.Text;
                resp = (Response)Controllers.ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, Controllers.ResponseType.ResponseObject);
                // The status is compared case-insensitively; anything but success shows the API's
                // message and keeps the main form visible.
                if (resp.Status.ToLower() == "success")
                {
                    OtpDto otpDto = JsonConvert.DeserializeObject<OtpDto>(resp.Data.ToString());
                    objCustomerDto.Name = txtName.Text;
                    objCustomerDto.Phone = txtMobileNumber.Text;
                    objCustomerDto.Mobile = txtMobileNumber.Text;
                    objCustomerDto.Email = txtEmail.Text;
                    objCustomerDto.LocationName = hdnLocation.Value;
                    objCustomerDto.Mobile_Number_Validated = false;
                    objCustomerDto.LeadSource = "Adwords";

                    string urlLeadInsertCommon = urlLeadInsert;
                    // A numeric property id above zero turns the enquiry into a scheduled visit.
                    // For example, hdnPropertyId "42" sends LocationId 42, source Direct Adwords
                    // and the chosen slot to the schedule-visit endpoint, while "0" keeps the
                    // plain Adwords lead. A non-numeric value throws and ends in the catch below
                    // with the error label.
                    if (Convert.ToInt64(hdnPropertyId.Value) > 0)
                    {
                        objCustomerDto.LeadSource = "Direct Adwords";
                        objCustomerDto.LocationId = Convert.ToInt64(hdnPropertyId.Value);
                        objCustomerDto.PropertyName = hdnPropertyName.Value;
                        objCustomerDto.PickupDate = ScheduleDate.Text;
                        objCustomerDto.PickupTimeId = Convert.ToInt32(slVisitSlots.SelectedValue);
                        objCustomerDto.VisitTime = slVisitSlots.SelectedItem.Text;
                        objCustomerDto.Description = "Property Name: " + hdnPropertyName.Value + "; Schedule Date: " + objCustomerDto.PickupDate + " " + objCustomerDto.VisitTime;
                        urlLeadInsertCommon = urlPropertyScheduleVisitInsert;
                    }

                    resp = (Response)Controllers.ApiControllerBase.PostAPICall(urlLeadInsertCommon, objCustomerDto, Controllers.ResponseType.ResponseObject);

                    // If the lead insert does not succeed, the flow still continues with an empty
                    // ZohoLeadId.
                    if (resp.Status.ToLower() == "success")
                    {
                        LeadId = resp.Data.ToString();
                    }

                    objCustomerDto.ZohoLeadId = LeadId;

                    // These two entries are what cusCustom_ServerValidate and btnOtpSubmit_Click
                    // read on the next postback.
                    Session["objOtpDto"] = otpDto;
                    Session["objCustomerDto"] = objCustomerDto;
                }
                else
                {
                    lblInformation.CssClass = "error";
                    lblInformation.Text = resp.Message;
                    return;
                }

                // Startup scripts run after this postback's response, calling the page's
                // gtag_report_conversion and settimer client functions.
                ScriptManager.RegisterStartupScript(this, GetType(), "callConversion", "gtag_report_conversion()", true);
                ScriptManager.RegisterStartupScript(this, GetType(), "settimer", "settimer()", true);

                ulMainForm.Visible = false;
                btnSubmit.Visible = false;

                ulOtpForm.Visible = true;
                btnOtpSubmit.Visible = true;
            }
            catch (Exception Ex)
            {
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(Ex, "btnSubmit_Click()");
            }
        }

        /// <summary>
        /// Without an OtpDto in session, a freshly constructed one is compared, so the result
        /// depends on its default OTP. A non-numeric entry makes Convert.ToInt32 throw, which marks
        /// the code invalid and shows the logged error text.
        /// </summary>
        protected void cusCustom_ServerValidate(object sender, ServerValidateEventArgs e)
        {
            if (OtpTimer.Visible)
            {
                OtpTimer.Visible = false;
            }
            try
            {
                OtpDto otpCustomerDto = new OtpDto();
                if (Session["objOtpDto"] != null)
                {
                    otpCustomerDto = (OtpDto)Session["objOtpDto"];
                }
                if (Convert.ToInt32(e.Value) == otpCustomerDto.OTP)
                {
                    e.IsValid = true;
                }
                else
                {
                    e.IsValid = false;
                }
            }
            catch (Exception Ex)
            {
                e.IsValid = false;
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(Ex, "cusCustom_ServerValidate()");
            }
        }

        protected void btnOtpSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Page.IsValid reflects the custom OTP validator. If it fails, or either session
                // entry is missing, the click does nothing and shows no message.
                if (Page.IsValid && Session["objCustomerDto"] != null && Session["objOtpDto"] != null)
                {
                    CustomerDto objCustomerDto = (CustomerDto)Session["objCustomerDto"];
                    OtpDto otpDto = (OtpDto)Session["objOtpDto"];

                    objCustomerDto.id = otpDto.Id.ToString();
                    objCustomerDto.Mobile_Number_Validated = true;
                    // SelectedIndex 0 is treated as no property chosen and gives an empty
                    // LeadType.
                    objCustomerDto.LeadType = ddlProperty.SelectedIndex > 0 ? "Schedule Visit" : "";

                    // The verification post and the lead update each have their own try. A failure
                    // in the first is logged and the lead update is still attempted, and the
                    // redirect script is registered either way.
                    Response resp;
                    try
                    {
                        resp = (Response)Controllers.ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, Controllers.ResponseType.ResponseObject);
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "btnOtpSubmit_Click()");
                    }
                    try
                    {
                        Controllers.ApiControllerBase.PostAPICall(urlLeadUpdate, objCustomerDto);
                    }
                    catch (Exception ex)
                    {
                        Global.utilityLog.LogErrorInfo(ex, "btnOtpSubmit_Click()");
                    }

                    ScriptManager.RegisterStartupScript(this, GetType(), "Redirectthankyou", "Redirectthankyou()", true);
                }
            }
            catch (Exception Ex)
            {
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(Ex, "btnOtpSubmit_Click()");
            }
        }
    }
}
