namespace Raldevia.Website.pg
{
    public partial class paymentoptions
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden order_id;

        protected global::System.Web.UI.WebControls.DataList datalistPgSelection;
    }
}
