namespace CALVADOR.SandBoard.Web
{
    public partial class Verify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
