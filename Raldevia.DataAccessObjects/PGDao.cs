/*
 * Wraps four payment-gateway stored procedures, each call opening its own connection through
 * ConnectionDao, building a stored-procedure SqlCommand from PaymentDto fields and putting the
 * outcome in Response.Data. The two writers put the ExecuteNonQuery count there, and the two
 * readers put a filled DataTable. Only the status update runs inside an explicit transaction; the
 * others execute directly on the open connection. Every ConnectionDao is disposed when its using
 * block ends, so calls share no state and may come in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RaldeVia.DataTransferObject;

namespace Raldevia.DataAccessObjects
{
    public class PaymentGatewayDao
    {
        /// <summary>
        /// Changes the status held for one order and optionally sets its gateway and method, then
        /// commits. Response.Data receives the ExecuteNonQuery count, which is the number of rows
        /// affected, or -1 when the procedure suppresses row counts.
        /// </summary>
        public Response PaymentGateWay_References_UpdateStatusByOrderId(PaymentDto paymentDto)
        {
            try
            {
                Response response = new Response();

                using (ConnectionDao db = new ConnectionDao())
                {
                    // The transaction is begun on the connection that ConnectionDao has already
                    // opened, and it is committed only after the single command succeeds.
                    using (SqlTransaction sqlTransaction = db.sqlConnection.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand sqlCommand = new SqlCommand())
                            {
                                // ADO.NET refuses to run a command on a connection with a pending
                                // local transaction unless the command carries that transaction.
                                // Taking the connection from the transaction keeps the two
                                // matched.
                                sqlCommand.Transaction = sqlTransaction;
                                sqlCommand.Connection = sqlTransaction.Connection;
                                sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                                sqlCommand.CommandText = "PROC_PG_PaymentGateWay_References_UpdateStatusByOrderId";

                                sqlCommand.Parameters.AddWithValue("@OrderId", paymentDto.order_id);
                                sqlCommand.Parameters.AddWithValue("@StatusId", paymentDto.order_status_id);

                                // A missing gateway id is sent as DBNull.Value rather than null,
                                // because a parameter whose value is null is not sent at all, and
                                // the procedure would then use its declared default instead of
                                // receiving NULL. The method id below follows the same rule.
                                if (!paymentDto.gateway_id.HasValue)
                                {
                                    sqlCommand.Parameters.AddWithValue("@GatewayId", DBNull.Value);
                                }
                                else
                                {
                                    sqlCommand.Parameters.AddWithValue("@GatewayId", paymentDto.gateway_id);
                                }

                                if (!paymentDto.pg_method_id.HasValue)
                                {
                                    sqlCommand.Parameters.AddWithValue("@MethodId", DBNull.Value);
                                }
                                else
                                {
                                    sqlCommand.Parameters.AddWithValue("@MethodId", paymentDto.pg_method_id);
                                }

                                response.Data = sqlCommand.ExecuteNonQuery();

                                // Commit sits inside the try, so a failure while building
                                // parameters or executing reaches the rollback below before the
                                // exception leaves the method.
                                sqlTransaction.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            sqlTransaction.Rollback();
                            throw ex;
                        }
                    }
                }

                return response;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Reads the gateway reference rows for one order into a DataTable stored in Response.Data.
        /// An order with no rows gives an empty table, not null.
        /// </summary>
        public Response PaymentGateWay_References_GetByOrderId(PaymentDto paymentDto)
        {
            try
            {
                Response response = new Response();

                using (ConnectionDao db = new ConnectionDao())
                {
                    try
                    {
                        using (SqlCommand sqlCommand = new SqlCommand())
                        {
                            sqlCommand.Connection = db.sqlConnection;
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                            sqlCommand.CommandText = "PROC_PG_PaymentGateWay_References_GetByOrderId";

                            sqlCommand.Parameters.AddWithValue("@OrderId", paymentDto.order_id);

                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter(sqlCommand);

                            // Fill runs on the connection ConnectionDao already opened and leaves
                            // it open, so closing falls to Dispose at the end of the using block.
                            // Only the procedure's first result set is loaded into the table.
                            da.Fill(dt);

                            response.Data = dt;


                        }
                    }
                    catch (Exception ex)
                    {

                        throw ex;
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists every payment method. The procedure takes no parameters, and its rows are returned
        /// as a DataTable in Response.Data.
        /// </summary>
        public Response PaymentGateway_PaymentMethod_GetAll()
        {
            try
            {
                Response response = new Response();

                using (ConnectionDao db = new ConnectionDao())
                {
                    try
                    {
                        using (SqlCommand sqlCommand = new SqlCommand())
                        {
                            sqlCommand.Connection = db.sqlConnection;
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                            sqlCommand.CommandText = "PROC_PG_PaymentGateway_PaymentMethod_GetAll";

                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter(sqlCommand);

                            da.Fill(dt);

                            response.Data = dt;
                        }
                    }
                    catch (Exception ex)
                    {

                        throw ex;
                    }
                }

                return response;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Records one gateway response for an order without an explicit transaction. Order id,
        /// tracking id, amount and the verification flag are always sent. Each other field becomes
        /// a parameter only when it is non-empty, or for the date only when it has a value, so the
        /// procedure has to declare a default for every optional parameter.
        /// </summary>
        public Response PaymentGateWay_Tracking_Insert(PaymentDto paymentDto)
        {
            try
            {
                Response response = new Response();

                using (ConnectionDao db = new ConnectionDao())
                {
                    try
                    {
                        using (SqlCommand sqlCommand = new SqlCommand())
                        {
                            sqlCommand.Connection = db.sqlConnection;
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                            sqlCommand.CommandText = "PROC_PG_PaymentGateWay_Tracking_Insert";


                            sqlCommand.Parameters.AddWithValue("@order_id", paymentDto.order_id);
                            // The DTO's transaction_id is the value stored as the tracking id.
                            sqlCommand.Parameters.AddWithValue("@tracking_id", paymentDto.transaction_id);
                            sqlCommand.Parameters.AddWithValue("@Amount", paymentDto.amount);
                            sqlCommand.Parameters.AddWithValue("@isVerifiedResponse", paymentDto.isVerifiedResponse);

                            // Whether @order_status is added depends on order_status, but the
                            // value sent is order_status_tracking. For example, an empty
                            // order_status means the parameter is not added even when
                            // order_status_tracking is set.
                            if (!string.IsNullOrEmpty(paymentDto.order_status))
                            {
                                sqlCommand.Parameters.AddWithValue("@order_status", paymentDto.order_status_tracking);
                            }

                            if (!string.IsNullOrEmpty(paymentDto.pgResponse))
                            {
                                sqlCommand.Parameters.AddWithValue("@pgResponse", paymentDto.pgResponse);
                            }

                            if (!string.IsNullOrEmpty(paymentDto.bank_ref_no))
                            {
                                sqlCommand.Parameters.AddWithValue("@bank_ref_no", paymentDto.bank_ref_no);
                            }


                            if (!string.IsNullOrEmpty(paymentDto.failure_message))
                            {
                                sqlCommand.Parameters.AddWithValue("@failure_message", paymentDto.failure_message);
                            }


                            if (!string.IsNullOrEmpty(paymentDto.payment_mode))
                            {
                                sqlCommand.Parameters.AddWithValue("@payment_mode", paymentDto.payment_mode);
                            }


                            if (!string.IsNullOrEmpty(paymentDto.card_name))
                            {
                                sqlCommand.Parameters.AddWithValue("@card_name", paymentDto.card_name);
                            }


                            if (!string.IsNullOrEmpty(paymentDto.status_code))
                            {
                                sqlCommand.Parameters.AddWithValue("@status_code", paymentDto.status_code);
                            }


                            if (!string.IsNullOrEmpty(paymentDto.status_message))
                            {
                                sqlCommand.Parameters.AddWithValue("@status_message", paymentDto.status_message);
                            }


                            // Here an absent nullable value is left out of the call instead of
                            // being sent as DBNull, unlike in the status update.
                            if (paymentDto.transaction_date.HasValue)
                            {
                                sqlCommand.Parameters.AddWithValue("@transaction_date", paymentDto.transaction_date);
                            }

                            // Response.Data receives the rows-affected count from ExecuteNonQuery.
                            response.Data = sqlCommand.ExecuteNonQuery(); ;
                        }
                    }
                    catch (Exception ex)
                    {

                        throw ex;
                    }
                }

                return response;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
