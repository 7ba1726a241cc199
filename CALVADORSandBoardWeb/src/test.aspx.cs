/*
 * On every load, overwrites the session entries ConnectionString1 with "0" and ConnectionString
 * with an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALVADOR.SandBoard.Web
{
    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HttpContext.Current.Session["ConnectionString1"] = "0";
            HttpContext.Current.Session["ConnectionString"] = "";
        }
    }
}
