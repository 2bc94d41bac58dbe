namespace Raldevia.Website.pg
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System.Collections;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// Helpers shared by the gateway handlers. They create it with new and call it as a plain
    /// object; it is never served as a page.
    /// </summary>
    public class CommonPG : Page
    {
        /// <summary>
        /// order_status_id stores these numbers and order_status stores the names through ToString,
        /// so renaming or renumbering a member changes the saved data.
        /// </summary>
        public enum PaymentStatus
        {
            INIT = 1,
            SUCCESS = 2,
            FAILURE = 3
        }

        public enum BookingStatus
        {
            Booked = 1,
            Reservation = 2
        }

        /// <summary>
        /// Get all payment methods
        /// </summary>
        public Response PaymentGateway_PaymentMethod_GetAll()
        {
            return new PaymentGatewayBo().PaymentGateway_PaymentMethod_GetAll();
        }

        /// <summary>
        /// Update payment_status into PaymentGateWay_References
        /// </summary>
        public Response UpdateStatusByOrderId(PaymentDto paymentDto)
        {
            return new PaymentGatewayBo().PaymentGateWay_References_UpdateStatusByOrderId(paymentDto);
        }

        /// <summary>
        /// Records the gateway's answer and sets the status of its reference
        /// </summary>
        public Response PaymentGateWay_PaymentResponseUpdate(PaymentDto paymentDto)
        {
            // The tracking insert runs first and its result is discarded. Only the status update's
            // Response goes back to the caller.
            PaymentGatewayBo bo = new PaymentGatewayBo();
            bo.PaymentGateWay_Tracking_Insert(paymentDto);
            return bo.PaymentGateWay_References_UpdateStatusByOrderId(paymentDto);
        }

        /// <summary>
        /// A form that posts the fields to url and submits itself when the page loads
        /// </summary>
        public string PreparePOSTForm(Hashtable fields, string url)
        {
            StringBuilder html = new StringBuilder();
            // Keys, values and the URL are attribute-encoded, so quotes and angle brackets in them
            // are escaped instead of ending the attribute.
            html.Append("<form id=\"frmPost\" name=\"frmPost\" action=\"" + HttpUtility.HtmlAttributeEncode(url) + "\" method=\"post\">");
            // Hashtable order is unspecified, so the inputs come out in no fixed order and the
            // receiver must read them by name.
            foreach (DictionaryEntry field in fields)
            {
                html.Append("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(field.Key.ToString()) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(System.Convert.ToString(field.Value)) + "\">");
            }
            // The inline script submits the form as soon as the browser parses it, so callers only
            // add the returned string to the page.
            html.Append("</form><script type=\"text/javascript\">document.frmPost.submit();</script>");
            return html.ToString();
        }
    }
}
