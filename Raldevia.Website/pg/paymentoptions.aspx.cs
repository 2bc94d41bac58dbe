/*
 * Lists the available payment methods for an order posted in as OrderId. When one is picked, it
 * records the choice and passes the order to that method's handler page. Page_Load binds the list
 * and stores the order id in a hidden field on first load. The item command reads the method id,
 * gateway id and target address from the button's argument, saves an INIT status, puts the dto in
 * session under pgDetails, and redirects.
 */
namespace Raldevia.Website.pg
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class paymentoptions : CommonPG
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs only on first load; on postbacks the order id comes back from the hidden
                // field.
                if (!IsPostBack)
                {
                    this.datalistPgSelection.DataSource = ((RaldeVia.DataTransferObject.Response)(new CommonPG()).PaymentGateway_PaymentMethod_GetAll()).Data;
                    this.datalistPgSelection.DataBind();

                    // Without a posted OrderId the visitor is sent home, since there is no order
                    // to pay.
                    if (!string.IsNullOrEmpty(this.Request.Form["OrderId"]))
                    {
                        this.order_id.Value = this.Request.Form["OrderId"];
                    }
                    else
                    {
                        this.Response.Redirect("/", false);
                        return;
                    }

                    if (!string.IsNullOrEmpty(Request.Form["forcancelnotice"]))
                    {
                        Session["forcancelnotice"] = true;
                    }
                    else
                    {
                        // Cleared when the field is absent, so a flag from an earlier visit does
                        // not carry over.
                        Session["forcancelnotice"] = null;
                        Session.Remove("forcancelnotice");
                    }
                }
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, "pg.paymentoptions.Page_Load(order_id: " + order_id.Value.Trim() + ")");
            }
        }

        protected void datalistPgSelection_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "paymentmethod")
            {
                try
                {
                    // Selecting the clicked row first makes the SelectedItem check below true for
                    // it.
                    datalistPgSelection.SelectedIndex = e.Item.ItemIndex;
                    if (Page.IsValid)
                    {
                        string[] cmdArgs = null;
                        if (e.CommandArgument != null)
                        {
                            // The argument splits on ~ into method id, gateway id and handler
                            // address, for example 3~2~/pg/handler.aspx.
                            cmdArgs = e.CommandArgument.ToString().Split('~');
                        }
                        PaymentDto _paymentpgdto = new PaymentDto()
                        {
                            order_id = this.order_id.Value.Trim(),
                            order_status_id = (int)PaymentStatus.INIT,
                            pg_method_id = Convert.ToInt32(cmdArgs[0]),
                            gateway_id = Convert.ToInt32(cmdArgs[1])
                        };

                        // The order is marked INIT with the chosen method and gateway before the
                        // user leaves for the gateway.
                        var result = new CommonPG().UpdateStatusByOrderId(_paymentpgdto);

                        // The handler pages read pgDetails, so it must be set before the redirect.
                        Session["pgDetails"] = _paymentpgdto;

                        if (datalistPgSelection.SelectedItem != null)
                        {
                            Response.Redirect(cmdArgs[2],false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged, so the user stays on this page.
                    Global.utilityLog.LogErrorInfo(ex, "pg.paymentoptions.datalistPgSelection_ItemCommand(order_id: " + this.order_id.Value.Trim() + ")");
                }
            }
        }
    }
}
