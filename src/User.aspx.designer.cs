namespace Web
{
    public partial class User
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LinkButton lbtnDel;

        protected global::System.Web.UI.WebControls.Repeater rptUserInfo;

        protected global::Web.CheckRefreshed CheckRefreshed1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;

        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnType;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUserId;
    }
}
