/*
 * Landing-page form that checks a visitor's mobile number with a one-time code before recording
 * them as a lead. The first submit requests a code and creates the lead, or a scheduled visit when
 * a property is chosen, using the customer object built by the base page. It stores the code and
 * the customer in session and swaps the page to the code entry form. The custom validator checks
 * the typed code against the session copy. The second submit marks the number verified, posts the
 * customer to the verification and lead-update endpoints, and redirects to the thank-you page.
 */
using System;
using Raldevia.Website.Common;
using RaldeVia.DataTransferObject;
using Raldevia.Website.Controllers;
using Newtonsoft.Json;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Raldevia.Website.lp.Common;
namespace Raldevia.Website.lp.chennai
{
    public partial class _default : Common.CommonLP
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                Response response;
                string zohoLeadId = string.Empty;
                // Only the mobile number is added to the tracking fields for the code request; the
                // rest of the form is copied after the request succeeds.
                objCustomerDto.TypeId = 1;
                objCustomerDto.Mobile = txtMobileNumber.Text;
                response = (Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomerDto, ResponseType.ResponseObject);
                // Any status other than success, in any letter case, shows the API message and
                // leaves the first form visible.
                if (response.Status.ToLower() == "success")
                {
                    OtpDto objOtp = JsonConvert.DeserializeObject<OtpDto>(response.Data.ToString());

                    objCustomerDto.Name = txtName.Text;
                    objCustomerDto.Phone = txtMobileNumber.Text;
                    objCustomerDto.Mobile = txtMobileNumber.Text;
                    objCustomerDto.Email = txtEmail.Text;
                    objCustomerDto.LocationName = ddlLocations.SelectedItem.Text;
                    // Starts unverified; the code-submit handler sets it to true before the update
                    // call.
                    objCustomerDto.Mobile_Number_Validated = false;
                    objCustomerDto.LeadSource = "Adwords";

                    // Schedulevisit
                    string url = urlLeadInsert;
                    // The first list item counts as no property. Any later item switches to the
                    // visit endpoint and needs a numeric property value and a numeric visit slot
                    // value.
                    if (ddlProperty.SelectedIndex > 0)
                    {
                        objCustomerDto.LeadSource = "Direct Adwords";
                        objCustomerDto.LocationId = Convert.ToInt64(ddlProperty.SelectedValue);
                        objCustomerDto.PropertyName = ddlProperty.SelectedItem.Text;
                        objCustomerDto.PickupDate = ScheduleDate.Text;
                        objCustomerDto.PickupTimeId = Convert.ToInt32(slVisitSlots.SelectedValue);
                        objCustomerDto.VisitTime = slVisitSlots.SelectedItem.Text;
                        // Example: property P, date text D and slot text S give "Property Name: P;
                        // Schedule Date: D S".
                        objCustomerDto.Description = "Property Name: " + ddlProperty.SelectedItem.Text + "; Schedule Date: " + objCustomerDto.PickupDate + " " + objCustomerDto.VisitTime;

                        url = urlPropertyScheduleVisitInsert;
                    }

                    // A failed insert does not stop the flow: the lead id just stays empty and the
                    // visitor still gets the code form.
                    response = (Response)ApiControllerBase.PostAPICall(url, objCustomerDto, ResponseType.ResponseObject);
                    if (response.Status.ToLower() == "success")
                    {
                        zohoLeadId = response.Data.ToString();
                    }
                    objCustomerDto.ZohoLeadId = zohoLeadId;
                    // These two session entries are read back by the validator, by the code-submit
                    // handler and by the base class's resend method.
                    Session["objOtpDto"] = objOtp;
                    Session["objCustomerDto"] = objCustomerDto;
                }
                else
                {
                    lblInformation.CssClass = "error";
                    lblInformation.Text = response.Message;
                    return;
                }
                // Queues client calls to the conversion and countdown functions; they are
                // registered only on this success path.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "callConversion", "gtag_report_conversion()", true);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "settimer", "settimer()", true);

                ulMainForm.Visible = false;
                btnSubmit.Visible = false;
                ulOtpForm.Visible = true;
                btnOtpSubmit.Visible = true;
            }
            catch (Exception ex)
            {
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(ex, "btnSubmit_Click()");
            }
        }

        /// <summary>
        /// Server validator for the code box. Valid only when the typed whole number equals the
        /// session code; without a session code, a fresh OtpDto is compared instead.
        /// </summary>
        protected void cusCustom_ServerValidate(object sender, ServerValidateEventArgs e)
        {
            // The countdown element is hidden on every validation pass.
            if (OtpTimer.Visible)
            {
                OtpTimer.Visible = false;
            }

            try
            {
                OtpDto objOtp = new OtpDto();

                if (Session["objOtpDto"] != null)
                {
                    objOtp = (OtpDto)Session["objOtpDto"];
                }

                // Non-numeric input makes Convert.ToInt32 throw, and the catch turns that into a
                // failed validation with an error message.
                if (Convert.ToInt32(e.Value) == objOtp.OTP)
                {
                    e.IsValid = true;
                }
                else
                {
                    e.IsValid = false;
                }
            }
            catch (Exception ex)
            {
                e.IsValid = false;
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(ex, "cusCustom_ServerValidate()");
            }
        }

        protected void btnOtpSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Page.IsValid includes the code validator, so nothing is sent unless the typed
                // code matched.
                if (Page.IsValid)
                {
                    CustomerDto objCustomer;
                    OtpDto objOtp;

                    // If either session entry is gone, the handler does nothing and the code form
                    // stays on screen.
                    if (Session["objCustomerDto"] != null && Session["objOtpDto"] != null)
                    {
                        objCustomer = (CustomerDto)Session["objCustomerDto"];
                        objOtp = (OtpDto)Session["objOtpDto"];

                        // Copies the code object's Id into the customer's id field. LeadType marks
                        // a chosen property as a scheduled visit.
                        objCustomer.id = objOtp.Id.ToString();
                        objCustomer.Mobile_Number_Validated = true;
                        objCustomer.LeadType = ddlProperty.SelectedIndex > 0 ? "Schedule Visit" : "";

                        Response response;
                        // Each API call has its own catch, so a failure in either one is only
                        // logged and the redirect still runs.
                        try
                        {
                            response = (Response)ApiControllerBase.PostAPICall(urlOtpVerification, objCustomer, ResponseType.ResponseObject);
                        }
                        catch (Exception ex)
                        {
                            Global.utilityLog.LogErrorInfo(ex, "btnOtpSubmit_Click()");
                        }

                        // Zoho Lead Updation
                        try
                        {
                            ApiControllerBase.PostAPICall(urlLeadUpdate, objCustomer);
                        }
                        catch (Exception ex)
                        {
                            Global.utilityLog.LogErrorInfo(ex, "btnOtpSubmit_Click()");
                        }

                        // The selected location value becomes the raw query string. Passing false
                        // skips the thread abort, so the page lifecycle goes on after the redirect
                        // is set.
                        Response.Redirect(HttpContext.Current.Request.Path + "/thankyou?" + ddlLocations.SelectedValue, false);
                    }
                }
            }
            catch (Exception ex)
            {
                lblInformation.CssClass = "error";
                lblInformation.Text = Global.utilityLog.LogErrorInfo(ex, "btnOtpSubmit_Click()");
            }
        }
    }
}
