/*
 * On load, reads the User and Verify query-string values and leaves early when both are missing;
 * no other work follows either way.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALVADOR.SandBoard.Web
{
    public partial class Verify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string xUser = "";
            string xVerify = "";
            //获得页面传递参数
            xUser = HttpContext.Current.Request.QueryString["User"];
            xVerify = HttpContext.Current.Request.QueryString["Verify"];

            // Only returns early when both are null or empty; if either is present, the method
            // simply reaches its end.
            if (string.IsNullOrEmpty(xUser) && string.IsNullOrEmpty(xVerify))
            {
                return;
            }
        }
    }
}
