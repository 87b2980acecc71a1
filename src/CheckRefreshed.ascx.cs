/*
 * Detects a browser re-post of an already processed form by giving each rendered page a one-use
 * token. At PreRender the token the page arrived with is kept, and a fresh one is written to view
 * state for the outgoing page. At Unload the arrived token is put in the application Cache. A
 * later post carrying a token already in Cache reports isRefreshed, so callers must read it before
 * PreRender replaces the token.
 */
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
        /// <summary>
        /// Remembers the check result so each request looks in Cache only once.
        /// </summary>
        private bool? _isRefreshed;
        private string _token;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public Boolean isRefreshed
        {
            get
            {
                if (_isRefreshed.HasValue)
                {
                    return _isRefreshed.Value;
                }
                else
                {
                    _isRefreshed = Cache[Token] != null;
                    return _isRefreshed.Value;
                }
            }
        }
        private String Token
        {
            get
            {
                if (this.ViewState["num"] == null)
                {
                    // On a first request nothing is stored, so each call returns a new GUID and
                    // isRefreshed comes out false.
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
            _token = Token;
            Token = Guid.NewGuid().ToString();
        }
        void Page_Unload(object sender, EventArgs e)
        {
            Cache[_token] = 1;
        }
    }
}
