/*
 * Internal enum of payment method codes, numbered explicitly from one to six.
 */
namespace RaldeVia.DataTransferObject
{
    enum PaymentMethod
    {
       NetBanking=1,
       DebitCards=2,
       CreditCards=3,
       UPI=4,
       CashWallets=5,
       EMIOptions=6,
    }
}
