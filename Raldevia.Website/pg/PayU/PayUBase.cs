/*
 * Builds the SHA-512 hashes that sign a payment request and check a payment response. Both walk
 * the same configured hashSequence of field names. The request hash reads the names forward and
 * ends with the salt. The response hash starts with the salt and the returned status, then reads
 * the names in reverse. Values come from the PaymentDto and the configured merchant key, so the
 * dto must hold the same amount, product info, name, email and Parm1 to Parm5 on both sides for
 * the hashes to match.
 */
namespace Raldevia.Website.pg.PayU
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Data;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class PayUBase : Page
    {
        /// <summary>
        /// Returns lowercase hex, two digits per byte, 128 characters for any input.
        /// </summary>
        private string Generatehash512(string text)
        {

            byte[] message = Encoding.UTF8.GetBytes(text);

            byte[] hashValue;
            SHA512Managed sha512 = new SHA512Managed();
            string hex = "";
            hashValue = sha512.ComputeHash(message);
            foreach (byte x in hashValue)
            {
                hex += String.Format("{0:x2}", x);
            }
            return hex;

        }

        /// <summary>
        /// Every sequence entry adds a pipe after its value; names not handled here add an empty
        /// slot. The salt follows the final pipe, so the sequence key|txnid|amount gives
        /// KEY|ORD1|1500|SALT.
        /// </summary>
        protected string GetRequestHash(PaymentDto paymentDto)
        {
            string hash = string.Empty;
            string[] hashSequence = Global.PaymentGateWay.PayU.hashSequence.Split('|');

            foreach (string hashSequenceItem in hashSequence)
            {
                switch (hashSequenceItem)
                {
                    case "key":
                        hash += Global.PaymentGateWay.PayU.MerchantKey;
                        break;
                    case "txnid":
                        hash += paymentDto.order_id;
                        break;
                    case "amount":
                        // The decimal's own text keeps its scale, so 1500.00 and 1500 give
                        // different hashes.
                        hash += paymentDto.amount;
                        break;
                    case "productinfo":
                        hash += paymentDto.productinfo;
                        break;
                    case "firstname":
                        hash += paymentDto.firstname;
                        break;
                    case "email":
                        hash += paymentDto.email;
                        break;
                    case "udf1":
                        hash += paymentDto.Parm1;
                        break;
                    case "udf2":
                        hash += paymentDto.Parm2;
                        break;
                    case "udf3":
                        hash += paymentDto.Parm3;
                        break;
                    case "udf4":
                        hash += paymentDto.Parm4;
                        break;
                    case "udf5":
                        hash += paymentDto.Parm5;
                        break;
                }

                hash += "|";
            }
            hash += Global.PaymentGateWay.PayU.SALT;
            return Generatehash512(hash).ToLower();
        }

        /// <summary>
        /// A pipe goes before each entry, after the salt and status. For the sequence
        /// key|txnid|amount and status success, the input is SALT|success|1500|ORD1|KEY.
        /// </summary>
        protected string GetResponseHash(PaymentDto paymentDto)
        {
            string hash = string.Empty;
            string[] hashSequence = Global.PaymentGateWay.PayU.hashSequence.Split('|');
            // Reverses the newly split array in place, leaving the configured string untouched.
            Array.Reverse(hashSequence);

            // order_status_tracking holds the status the gateway posted; the response handler sets
            // it before calling here.
            hash = Global.PaymentGateWay.PayU.SALT + "|" + paymentDto.order_status_tracking;

            foreach (string hashSequenceItem in hashSequence)
            {
                hash += "|";
                switch (hashSequenceItem)
                {
                    case "key":
                        hash += Global.PaymentGateWay.PayU.MerchantKey;
                        break;
                    case "txnid":
                        hash += paymentDto.order_id;
                        break;
                    case "amount":
                        hash += paymentDto.amount;
                        break;
                    case "productinfo":
                        hash += paymentDto.productinfo;
                        break;
                    case "firstname":
                        hash += paymentDto.firstname;
                        break;
                    case "email":
                        hash += paymentDto.email;
                        break;
                    case "udf1":
                        hash += paymentDto.Parm1;
                        break;
                    case "udf2":
                        hash += paymentDto.Parm2;
                        break;
                    case "udf3":
                        hash += paymentDto.Parm3;
                        break;
                    case "udf4":
                        hash += paymentDto.Parm4;
                        break;
                    case "udf5":
                        hash += paymentDto.Parm5;
                        break;
                }
            }
            return Generatehash512(hash).ToLower();
        }
    }
}
