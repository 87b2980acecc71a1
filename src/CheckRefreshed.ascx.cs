using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web
{
    public partial class CheckRefreshed : System.Web.UI.UserControl
    {
        private bool? _flag;
        private string _num;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public Boolean isRefreshed
        {
            get
            {
                if (_flag.HasValue)
                {
                    return _flag.Value;
                }
                else
                {
                    _flag = Cache[Num] != null;
                    return _flag.Value;
                }
            }
        }
        private String Num
        {
            get
            {
                if (this.ViewState["num"] == null)
                {
                    return Guid.NewGuid().ToString();
                }
                return (String)this.ViewState["num"];
            }
            set
            {
                this.ViewState["num"] = value;
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            this.Page.Unload += new EventHandler(Page_Unload);
            _num = Num;
            Num = Guid.NewGuid().ToString();
        }
        void Page_Unload(object sender, EventArgs e)
        {
            Cache[_num] = 1;
        }
    }
}
