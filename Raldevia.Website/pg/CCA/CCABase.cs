/*
 * Copies a gateway's name/value response into an existing PaymentDto, for pages that derive from
 * this Page subclass. The loop walks the collection by index and switches on each key. Unknown
 * keys are ignored. A key sent more than once arrives as a single entry, and NameValueCollection
 * joins its values with commas.
 */
namespace Raldevia.Website.pg.CCA
{
    using RaldeVia.DataTransferObject;
    using System;
    using System.Collections.Specialized;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class CCABase : Page
    {
        /// <summary>
        /// Fills the same paymentDto instance it was given and returns it. Any field whose key is
        /// absent keeps its earlier value. A null collection fails at once on Count. A null dto
        /// fails only when a listed key is met. Any exception is rethrown to the caller.
        /// </summary>
        protected PaymentDto BindDtoObjects(NameValueCollection nameValueCollection, PaymentDto paymentDto)
        {
            try
            {
                for (int i = 0; i < nameValueCollection.Count; i++)
                {
                    string valueColumn = Convert.ToString(nameValueCollection[i]);
                    // Keys[i] and the value at the same index belong to one entry, so reading both
                    // by position keeps each key paired with its value.
                    switch (nameValueCollection.Keys[i])
                    {
                        case "order_id":
                            paymentDto.order_id = valueColumn;
                            break;
                        case "tracking_id":
                            // The gateway's tracking_id is stored as the transaction id, while
                            // order_id keeps the order reference the request sent.
                            paymentDto.transaction_id = valueColumn;
                            break;
                        case "bank_ref_no":
                            paymentDto.bank_ref_no = valueColumn;
                            break;
                        case "order_status":
                            // The one gateway status fills both the status and its tracking copy.
                            paymentDto.order_status = valueColumn;
                            paymentDto.order_status_tracking = valueColumn;
                            break;
                        case "failure_message":
                            paymentDto.failure_message = valueColumn;
                            break;
                        case "payment_mode":
                            paymentDto.payment_mode = valueColumn;
                            break;
                        case "card_name":
                            paymentDto.card_name = valueColumn;
                            break;
                        case "status_code":
                            paymentDto.status_code = valueColumn;
                            break;
                        case "status_message":
                            paymentDto.status_message = valueColumn;
                            break;
                        case "amount":
                            // Convert.ToDecimal turns a null string into 0. Empty or non-numeric
                            // text throws a FormatException, which is rethrown. Any fields already
                            // copied earlier in the loop stay set on the dto.
                            paymentDto.amount = Convert.ToDecimal(valueColumn);
                            break;
                        // merchant_param1 to merchant_param5 carry back the Parm1 to Parm5 values
                        // that the request page sends in the same slots. Here they are mapped to
                        // transaction type, app, booking id, invoice code and invoice id.
                        case "merchant_param1":
                            paymentDto.TransactionType = valueColumn;
                            break;
                        case "merchant_param2":
                            paymentDto.PaymentApp = valueColumn;
                            break;
                        case "merchant_param3":
                            paymentDto.BookingId = valueColumn;
                            break;
                        case "merchant_param4":
                            paymentDto.InvoiceCode = valueColumn;
                            break;
                        case "merchant_param5":
                            paymentDto.InvoiceId = valueColumn;
                            break;
                        default:
                            break;
                    }
                }
                return paymentDto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
