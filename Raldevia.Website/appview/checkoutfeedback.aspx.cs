/*
 * Copies the posted form fields source, bookingid and customerid into three hidden inputs, so the
 * values are written back into the rendered page. hdnFeedbackCancel is not set here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Raldevia.Website.appview
{
    public partial class checkoutfeedback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty field skips its assignment, so that hidden input keeps its
            // existing value.
            if (!string.IsNullOrEmpty(Request.Form["source"]))
            {
                hdnSourceTypeId.Value = Request.Form["source"];
            }
            if (!string.IsNullOrEmpty(Request.Form["bookingid"]))
            {
                hdnBookingIdchk.Value = Request.Form["bookingid"];
            }
            if (!string.IsNullOrEmpty(Request.Form["customerid"]))
            {
                hdnCustomerId.Value = Request.Form["customerid"];
            }
        }
    }
}
