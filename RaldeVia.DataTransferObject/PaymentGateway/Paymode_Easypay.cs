/*
 * Internal enum in which Cash is implicitly 0, UPI is 6, and All is fixed at 9.
 */
namespace RaldeVia.DataTransferObject
{
    enum Paymode_Easypay
    {
        Cash,
        ChequeDD,
        NEFTRTGS,
        NetBanking,
        DebitCard,
        CreditCard,
        UPI,
        All = 9
    }

}
