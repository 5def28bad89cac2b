/*
 * Renders a configurable link for starting an instant-message conversation: the personalizable
 * CustomerCare value, set by editors in the web part property pane, becomes the target of a
 * hyperlink placed in a one-cell table when child controls are built.
 */
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebPartPages;
using System.ComponentModel;

namespace StartCommunicator
{
    public class WebPartCommunicator : System.Web.UI.WebControls.WebParts.WebPart
    {
        public WebPartCommunicator()
        {
        }
        #region Private Variables
        private HyperLink lnkStartIM = null;
        /// <summary>
        /// Starts empty, matching the DefaultValue attribute on CustomerCare, so an unconfigured
        /// part shows a link with no target.
        /// </summary>
        private string customerCare = string.Empty;
        #endregion

        #region Web Part Properties

        /// <summary>
        /// Personalizable and WebBrowsable together expose this value in the edit pane and persist
        /// it; UrlProperty marks it as a URL.
        /// </summary>
        [DefaultValue("")]
        [UrlProperty]
        [Personalizable(true)]
        [WebBrowsable(true)]
        [FriendlyName("Customer Care")]
        [Category("Configuration")]
        [Themeable(false)]
        [Description("Enter the EmailId of the Customer Care Person. (sip:abc@xyz.com)")]
        public string CustomerCare
        {
            get
            {
                return customerCare;
            }
            set
            {
                customerCare = value;
            }
        }

        #endregion


        protected override void CreateChildControls()
        {
            try
            {
                base.CreateChildControls();

                Table table = new Table();
                TableRow tblrow= new TableRow();
                TableCell tblcell=new TableCell();
                tblrow.Cells.Add(tblcell);

                lnkStartIM = new HyperLink();
                lnkStartIM.Text = "IM with Customer Service Now";
                // CustomerCare is read only here, so an edited value takes effect when child
                // controls are next created.
                lnkStartIM.NavigateUrl = CustomerCare;
                lnkStartIM.CssClass = "ms-announcementtitle";
                lnkStartIM.Font.Underline = true;
                tblcell.Controls.Add(lnkStartIM);

                table.Rows.Add(tblrow);
                this.Controls.Add(table);


            }
            catch 
            {
                
                // Rethrows the original exception unchanged, keeping its stack trace.
                throw;
            }

        }
    }
}
