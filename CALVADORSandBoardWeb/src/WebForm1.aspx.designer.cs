namespace CALVADOR.SandBoard.Web
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
