/*
 * Runs on every page load and builds the markup of a param element named InitParams. Its value is
 * a comma-separated list of six key=value pairs read from appSettings, and the element goes into
 * the slInitParams literal.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Text;

namespace BRASABEX.Web
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();                     
            sb.Append(" <param name=\"InitParams\" value=\"");
            // A missing key yields null, which String.Format writes as empty text, so the pair
            // becomes "TaskAddress=" instead of throwing.
            sb.Append(String.Format("TaskAddress={0}",ConfigurationManager.AppSettings["TaskAddress"]));
            sb.Append(String.Format(",SMSConfigAddress={0}",ConfigurationManager.AppSettings["SMSConfigAddress"]));
            sb.Append(String.Format(",SMSAddress={0}", ConfigurationManager.AppSettings["SMSAddress"]));
            sb.Append(String.Format(",PersonAddress={0}",ConfigurationManager.AppSettings["PersonAddress"]));
            sb.Append(String.Format(",AuthenticationAddress={0}",ConfigurationManager.AppSettings["AuthenticationAddress"]));
            sb.Append(String.Format(",AuthorizationAddress={0}", ConfigurationManager.AppSettings["AuthorizationAddress"]));
            sb.Append("\"></param>");                                      
            // The literal writes this text into the page as markup.
            slInitParams.Text = sb.ToString(); 
        }
    }
}
