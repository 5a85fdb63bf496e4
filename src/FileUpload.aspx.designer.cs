namespace BRASABEX.Web
{
    public partial class FileUpload
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.FileUpload fu;

        protected global::System.Web.UI.WebControls.Button btnUpload;
    }
}
