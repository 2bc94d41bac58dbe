/*
 * Passes payment gateway requests straight through to the data access layer. Each public method
 * builds a new PaymentGatewayDao, passes along the incoming PaymentDto where it takes one, and
 * returns that call's Response unchanged. The class holds no fields, so its methods share no state
 * and can be called in any order.
 */
using RaldeVia.DataTransferObject;
using Raldevia.DataAccessObjects;
using System;

namespace Raldevia.BusinessObjects
{
    public class PaymentGatewayBo
    {
        /// <summary>
        /// Update payment_status into PaymentGateWay_References
        /// </summary>
        public Response PaymentGateWay_References_UpdateStatusByOrderId(PaymentDto paymentDto)
        {
            try
            {
                // The DAO instance lives only for this call; nothing is reused between requests.
                return new PaymentGatewayDao().PaymentGateWay_References_UpdateStatusByOrderId(paymentDto);
            }
            catch (Exception ex)
            {

                // Exceptions are not handled here; whatever the data layer throws reaches the
                // caller.
                throw ex;
            }
        }

        /// <summary>
        /// Get record by order id
        /// </summary>
        public Response PaymentGateWay_References_GetByOrderId(PaymentDto paymentDto)
        {
            try
            {
                return new PaymentGatewayDao().PaymentGateWay_References_GetByOrderId(paymentDto);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Get all payment methods
        /// </summary>
        public Response PaymentGateway_PaymentMethod_GetAll()
        {
            try
            {
                // Takes no input, so the Response depends only on what the data layer returns.
                return new PaymentGatewayDao().PaymentGateway_PaymentMethod_GetAll();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Insert paymentresult into PaymentGateWay_Tracking
        /// </summary>
        public Response PaymentGateWay_Tracking_Insert(PaymentDto paymentDto)
        {
            try
            {
                return new PaymentGatewayDao().PaymentGateWay_Tracking_Insert(paymentDto);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
