namespace RaldeVia.DataTransferObject
{
    using System;
            ///<remarks>
            /// File name : PaymentDto.cs 
            /// Description : This is the Data Transfer Object for Payment module.
            ///</remarks>
    public class PaymentDto
    {
        /// <summary>
        /// Starts null, so until pg_method_id is assigned, PayU_drop_category and PayU_pg_default
        /// stay null (not empty) and EazyPay_paymode stays 0.
        /// </summary>
        private int? _pg_method_id=null;

        //<remarks>
        //NAME:order_id
        //DESC:order_id of payment
        //</remarks>
        public string order_id { get; set; }

        //<remarks>
        //NAME:tracking_id
        //DESC:tracking_id of payment
        //</remarks>
        public string tracking_id { get; set; }

        //<remarks>
        //NAME:bank_ref_no
        //DESC:bank_ref_no of payment
        //</remarks>
        public string bank_ref_no { get; set; }

        //<remarks>
        //NAME:order_status
        //DESC:order_status of payment
        //</remarks>
        public string order_status { get; set; }

        //<remarks>
        //NAME:amount
        //DESC:amount of payment
        //</remarks>
        public decimal amount { get; set; }

        //<remarks>
        //NAME:order_status_id
        //DESC:order_status_id of payment
        //</remarks>
        public int order_status_id { get; set; }

        //<remarks>
        //NAME:gateway_id
        //DESC:gateway_id of payment
        //</remarks>
        public int? gateway_id { get; set; }

        //<remarks>
        //NAME:failure_message
        //DESC:failure_message of payment
        //</remarks>
        public string failure_message { get; set; }

        //<remarks>
        //NAME:payment_mode
        //DESC:payment_mode of payment
        //</remarks>
        public string payment_mode { get; set; }

        //<remarks>
        //NAME:card_name
        //DESC:card_name of payment
        //</remarks>
        public string card_name { get; set; }

        //<remarks>
        //NAME:status_code
        //DESC:status_code of payment
        //</remarks>
        public string status_code { get; set; }

        //<remarks>
        //NAME:status_message
        //DESC:status_message of payment
        //</remarks>
        public string status_message { get; set; }

        //<remarks>
        //NAME:PaidAmount
        //DESC:PaidAmount of payment
        //</remarks>
        public string PaidAmount { get; set; }

        //<remarks>
        //NAME:DepositPaid
        //DESC:DepositPaid of payment
        //</remarks>
        public string DepositPaid { get; set; }

        //<remarks>
        //NAME:PaymentFrom
        //DESC:PaymentFrom of payment
        //</remarks>
        public string PaymentFrom { get; set; }

        //<remarks>
        //NAME:PaymentTo
        //DESC:PaymentTo of payment
        //</remarks>
        public string PaymentTo { get; set; }

        //<remarks>
        //NAME:PreviousDue
        //DESC:PreviousDue of payment
        //</remarks>
        public string PreviousDue { get; set; }

        //<remarks>
        //NAME:CustomerPaymentId
        //DESC:CustomerPaymentId of payment
        //</remarks>
        public string CustomerPaymentId { get; set; }

        //<remarks>
        //NAME:PaymentApp
        //DESC:PaymentApp of payment
        //</remarks>
        public string PaymentApp { get; set; }

        //<remarks>
        //NAME:TotalAmount
        //DESC:TotalAmount of payment
        //</remarks>
        public string TotalAmount { get; set; }

        //<remarks>
        //NAME:TransactionType
        //DESC:TransactionType of payment
        //</remarks>
        public string TransactionType { get; set; }

        //<remarks>
        //NAME:BookingId
        //DESC:BookingId of payment
        //</remarks>
        public string BookingId { get; set; }

        //<remarks>
        //NAME:InvoiceCode
        //DESC:InvoiceCode of payment
        //</remarks>
        public string InvoiceCode { get; set; }

        //<remarks>
        //NAME:InvoiceId
        //DESC:InvoiceId of payment
        //</remarks>
        public string InvoiceId { get; set; }

        //<remarks>
        //NAME:BookingFrom
        //DESC:BookingFrom of payment
        //</remarks>
        public string BookingFrom { get; set; }

        //<remarks>
        //NAME:productinfo
        //DESC:productinfo of payment
        //</remarks>
        public string productinfo { get; set; }

        //<remarks>
        //NAME:firstname
        //DESC:firstname of payment
        //</remarks>
        public string firstname { get; set; }

        //<remarks>
        //NAME:email
        //DESC:email of payment
        //</remarks>
        public string email { get; set; }

        //<remarks>
        //NAME:hash
        //DESC:hash of payment
        //</remarks>
        public string hash { get; set; }

        //<remarks>
        //NAME:transaction_id
        //DESC:transaction_id of payment
        //</remarks>
        public string transaction_id { get; set; }

        //<remarks>
        //NAME:transaction_date
        //DESC:transaction_date of payment
        //</remarks>
        public DateTime? transaction_date { get; set; }

        //<remarks>
        //NAME:Parm1
        //DESC:Parm1 of payment
        //</remarks>
        public string Parm1 { get; set; }

        //<remarks>
        //NAME:Parm2
        //DESC:Parm2 of payment
        //</remarks>
        public string Parm2 { get; set; }

        //<remarks>
        //NAME:Parm3
        //DESC:Parm3 of payment
        //</remarks>
        public string Parm3 { get; set; }

        //<remarks>
        //NAME:Parm4
        //DESC:Parm4 of payment
        //</remarks>
        public string Parm4 { get; set; }

        //<remarks>
        //NAME:Parm5
        //DESC:Parm5 of payment
        //</remarks>
        public string Parm5 { get; set; }

        //<remarks>
        //NAME:PayU_pg_default
        //DESC:Default Payment method
        //</remarks>
        public string PayU_pg_default { get; set; }

        //<remarks>
        //NAME:PayU_drop_category
        //DESC:PayU additional param for which payment methods will have to show to user
        //</remarks>
        public string PayU_drop_category { get; set; }

        //<remarks>
        //NAME:EazyPay_paymode
        //DESC:EazyPay Payment method.
        //</remarks>
        public int EazyPay_paymode { get; set; }

        //<remarks>
        //NAME:pgResponse
        //DESC:Raw response from payment gateway.
        //</remarks>
        public string pgResponse { get; set; }

        //<remarks>
        //NAME:isVerifiedResponse
        //DESC:Last verified from payment.
        //</remarks>
        public bool isVerifiedResponse { get; set; }

        //<remarks>
        //NAME:IsDuplicate
        //DESC:Payment notification for duplicate payments.
        //</remarks>
        public bool IsDuplicate { get; set; }

        //<remarks>
        //NAME:mobile
        //DESC:Mobile for send voice note.
        //</remarks>
        public string mobile { get; set; }

        //<remarks>
        //NAME:pg_method_id
        //DESC:Selected payment method of payment
        //</remarks>
        public int? pg_method_id
        {
            get
            {
                return _pg_method_id;
            }
            // Every assignment overwrites PayU_drop_category, PayU_pg_default and EazyPay_paymode.
            // Values set on those three before pg_method_id are lost, so assign them afterwards if
            // they must differ.
            set
            {
                _pg_method_id = value;
                // A null id matches no case and takes the default branch.
                switch (_pg_method_id)
                {
                    // Each case makes one PayU code the default and lists the other five codes to
                    // drop, so the chosen method is never in its own drop list. For example,
                    // NetBanking gives default "NB" and drop "CC,DC,EMI,CASH,UPI".
                    case (int)PaymentMethod.NetBanking:
                        PayU_drop_category = "CC,DC,EMI,CASH,UPI";
                        PayU_pg_default = "NB";
                        EazyPay_paymode = (int)Paymode_Easypay.NetBanking;
                        break;
                    case (int)PaymentMethod.DebitCards:
                        PayU_drop_category = "CC,NB,EMI,CASH,UPI";
                        PayU_pg_default = "DC";
                        EazyPay_paymode = (int)Paymode_Easypay.DebitCard;
                        break;
                    case (int)PaymentMethod.CreditCards:
                        PayU_drop_category = "DC,NB,EMI,CASH,UPI";
                        PayU_pg_default = "CC";
                        EazyPay_paymode = (int)Paymode_Easypay.CreditCard;
                        break;
                    case (int)PaymentMethod.UPI:
                        PayU_drop_category = "CC,DC,NB,EMI,CASH";
                        PayU_pg_default = "UPI";
                        EazyPay_paymode = (int)Paymode_Easypay.UPI;
                        break;
                    case (int)PaymentMethod.CashWallets:
                        PayU_drop_category = "CC,DC,NB,EMI,UPI";
                        PayU_pg_default = "CASH";
                        EazyPay_paymode = (int)Paymode_Easypay.Cash;
                        break;
                    // EMI has no EazyPay mode of its own here, so it maps to Paymode_Easypay.All,
                    // the same value the default branch uses.
                    case (int)PaymentMethod.EMIOptions:
                        PayU_drop_category = "CC,DC,NB,CASH,UPI";
                        PayU_pg_default = "EMI";
                        EazyPay_paymode = (int)Paymode_Easypay.All;
                        break;
                    // A null or unrecognised id leaves both PayU fields as empty strings rather
                    // than null, and lets EazyPay offer all modes.
                    default:
                        PayU_drop_category = string.Empty;
                        PayU_pg_default = string.Empty;
                        EazyPay_paymode = (int)Paymode_Easypay.All;
                        break;
                }
            }
        }

        public string order_status_tracking { get; set; }

        public long CorporateId { get; set; }
    }
}
