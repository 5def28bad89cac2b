/*
 * Shows the error message that a failed customer or claim load left in session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VelneRix
{
    public partial class ErrorPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblErrorMessage.Text = Convert.ToString(Session["ErrorMessage"]);
            // Clears every session item, not just ErrorMessage, so reloading the page shows an
            // empty label.
            Session.Clear();
        }
    }
}
