/*
 * Starts a hosted payment by posting a signed form to the gateway. Page_Load takes the dto that
 * the payment options page saved in session. It fills the amount, customer details and Parm1 to
 * Parm5 from the order's reference row, signs them with GetRequestHash, and writes a form aimed at
 * the configured base URL and action into the page. The same response address is given for
 * success, failure and cancel, so every outcome comes back to one handler.
 */
namespace Raldevia.Website.pg.PayU
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class RequestHandler : PayUBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Passing false to the redirect does not end the request, so the return is what
                // stops the method.
                if (Session["pgDetails"] == null)
                {
                    Response.Redirect("/pg/paymentoptions.aspx?err=invalid", false);
                    return;
                }

                PaymentDto paymentDto = (PaymentDto)Session["pgDetails"];
                this.ViewState["pageId"] = paymentDto.order_id;

                // Only the first row is read; it supplies the amount, so that value does not come
                // from session.
                DataTable dtPGRef = (DataTable)(new PaymentGatewayBo().PaymentGateWay_References_GetByOrderId(paymentDto).Data);
                if (dtPGRef.Rows.Count > 0)
                {
                    DataRow drPGRef = dtPGRef.Rows[0];
                    paymentDto.amount = Convert.ToDecimal(drPGRef["Amount"]);
                    paymentDto.productinfo = drPGRef["Source"].ToString();
                    paymentDto.firstname = drPGRef["FirstName"].ToString();
                    paymentDto.email = drPGRef["EmailID"].ToString();
                    // Kept on the dto because the request hash and the later response hash both
                    // read Parm1 to Parm5 from it.
                    paymentDto.Parm1 = drPGRef["Parm1"].ToString();
                    paymentDto.Parm2 = drPGRef["Parm2"].ToString();
                    paymentDto.Parm3 = drPGRef["Parm3"].ToString();
                    paymentDto.Parm4 = drPGRef["Parm4"].ToString();
                    paymentDto.Parm5 = drPGRef["Parm5"].ToString();

                    // Computed after every field it reads has been set. Changing one of those
                    // fields after this call without hashing again leaves the posted values out of
                    // step with the hash.
                    paymentDto.hash = GetRequestHash(paymentDto);

                    // Hashtable keeps no order, so the field order in the form is not fixed.
                    // GetRequestHash reads only key, txnid, amount, productinfo, firstname, email
                    // and udf1 to udf5; phone, last name and address are sent but never enter the
                    // hash.
                    Hashtable fields = new Hashtable(){
                        {"hash",paymentDto.hash},
                        {"txnid",paymentDto.order_id},
                        {"key",Global.PaymentGateWay.PayU.MerchantKey},
                        {"amount",paymentDto.amount},
                        {"firstname",paymentDto.firstname},
                        {"email",paymentDto.email},
                        {"phone",drPGRef["Mobile"]},
                        {"productinfo",paymentDto.productinfo},
                        {"surl",Global.PaymentGateWay.PayU.ResponseURL },
                        {"furl",Global.PaymentGateWay.PayU.ResponseURL },
                        {"lastname",drPGRef["LastName"]},
                        {"curl",Global.PaymentGateWay.PayU.ResponseURL},
                        {"address1",drPGRef["Address1"]},
                        {"address2",string.Empty},
                        {"city",drPGRef["City"]},
                        {"state",drPGRef["State"]},
                        {"country",drPGRef["Country"]},
                        {"zipcode",drPGRef["zipcode"]},
                        {"udf1",paymentDto.Parm1},
                        {"udf2",paymentDto.Parm2},
                        {"udf3",paymentDto.Parm3},
                        {"udf4",paymentDto.Parm4},
                        {"udf5",paymentDto.Parm5},
                        {"pg",paymentDto.PayU_pg_default},
                        {"drop_category",paymentDto.PayU_drop_category}
                    };

                    // Saved so the response page can rebuild the hash from the same productinfo,
                    // name, email and Parm values.
                    Session["pgDetails"] = paymentDto;
                    // The form markup is added as a literal control, so it is written into the
                    // rendered page.
                    string strForm = (new CommonPG()).PreparePOSTForm(fields, Global.PaymentGateWay.PayU.PayUbaseURL + "/" + Global.PaymentGateWay.PayU.action);
                    Page.Controls.Add(new LiteralControl(strForm));
                }
                else
                {
                    Response.Redirect("/pg/paymentoptions.aspx?err=invalid", false);
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.PayU.RequestHandler.Page_Load(order_id: " + this.ViewState["pageId"] + ")");
                Response.Redirect("/pg/paymentoptions.aspx?err=catch", false);
            }
        }
    }
}
