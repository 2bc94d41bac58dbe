/*
 * Copies the posted form fields source, bid, checkoutdate and checkouttime into four hidden
 * inputs, so the values appear in the rendered page. Each value is copied as a raw string, and the
 * date and time are not parsed or checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Raldevia.Website.appview
{
    public partial class refunddetatails : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty field skips its assignment, leaving that hidden input's value as
            // it was.
            if (!string.IsNullOrEmpty(Request.Form["source"]))
            {
                hdnSourceTypeId.Value = Request.Form["source"];
            }
            if (!string.IsNullOrEmpty(Request.Form["bid"]))
            {
                hdnBookingID.Value = Request.Form["bid"];
            }
            if (!string.IsNullOrEmpty(Request.Form["checkoutdate"]))
            {
                hdnCheckoutDate.Value = Request.Form["checkoutdate"];
            }
            if (!string.IsNullOrEmpty(Request.Form["checkouttime"]))
            {
                hdnCheckoutTime.Value = Request.Form["checkouttime"];
            }
        }
    }
}
