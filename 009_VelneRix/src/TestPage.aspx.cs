/*
 * Test form that sends the site URL typed into TextBox2 to TestBDCCall and shows the "Success" or
 * error text in TextBox1.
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
    public partial class TestPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void Unnamed1_Click(object sender, EventArgs e)
        {
            BDCCaller Caller = new BDCCaller();
            TextBox1.Text= Caller.TestBDCCall(TextBox2.Text);
        }
    }

   
    
}
