/*
 * Prefills an InfoPath form from a configured XML source and later submits it to a folder.
 * InternalStartup hooks the Loading and Submit handlers. Loading picks the save folder and, when
 * the policy number is blank, copies Person fields by element name and expands each repeating
 * Address, Phone or EMailAddress template from the source. SaveLocation carries the folder in
 * FormState from loading to submit, where SubmitForm names the file after the policy number and
 * runs the submit connection.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Office.InfoPath;
using System.Configuration;
using System.Xml.Schema;

namespace InsuranceLifeFormNew {
    public partial class FormCode {
        /// <summary>
        /// InfoPath reaches this through FinishInitialization, before Startup is raised.
        /// </summary>
        public void InternalStartup() {
            EventManager.FormEvents.Loading += new LoadingEventHandler(FormEvents_Loading);
            EventManager.FormEvents.Submit += new SubmitEventHandler(FormEvents_Submit);
        }

        #region Event Handlers

        public void FormEvents_Loading(object sender, LoadingEventArgs e) {


            bool bIsBrowser = Application.Environment.IsBrowser;

            string formLibUrl = System.Configuration.ConfigurationManager.AppSettings["FormLibraryUrl"];

            // The browser form saves to the FormLibraryUrl setting, while the client form saves
            // beside its own template.
            if (bIsBrowser) {
                SaveLocation = formLibUrl;
            }
            else {
                SaveLocation = Template.Uri.ToString();
            }

            XmlDocument srcDoc = new XmlDocument();

            string url = System.Configuration.ConfigurationManager.AppSettings["XMLUrl"];
            using (XmlTextReader reader = new XmlTextReader(url))
            {
                // With no resolver, external DTDs and entities named in the source are not
                // fetched.
                reader.XmlResolver = null;
                srcDoc.Load(reader);
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(srcDoc.NameTable);
            // The "ns" prefix takes the source root's own namespace, so the root must be Party,
            // in that namespace.
            ns.AddNamespace("ns", srcDoc.DocumentElement.NamespaceURI);

            XPathNavigator nav = this.CreateNavigator();
            nav.SelectSingleNode("/*", this.NamespaceManager);


            // Only a blank policy number triggers prefill, so a form that already has one keeps
            // its data.
            if (nav.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/ns1:Holding/ns1:Policy/ns1:PolNumber", this.NamespaceManager).InnerXml == "")
            {
                if (srcDoc.DocumentElement.HasChildNodes)
                {
                
                foreach (XmlNode childNode in srcDoc.SelectSingleNode("ns:Party/ns:Person", ns).ChildNodes)
                {
                    // Each source child's name must match a form Person child, otherwise
                    // SelectSingleNode returns null and this line throws.
                    nav.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/ns1:Party/ns1:Person/ns1:" + childNode.Name, this.NamespaceManager).InnerXml = childNode.InnerText;
                } 
				{
                    XPathNavigator entry = nav.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/ns1:Party/ns1:Address", this.NamespaceManager);
                    nav.MoveTo(entry);
                    
					// The copy is inserted before the current node is filled, so it stays blank.
					// For two addresses: T gets blank T' after it, T is filled and nav moves to
					// T'. T' gets blank T'' and is filled. T'' is then deleted. With no addresses
					// the template itself is deleted.
					foreach (XmlNode parentNode in srcDoc.SelectNodes("ns:Party/ns:Address", ns))
					{
						entry = nav.Clone();
						nav.InsertAfter(entry);
						foreach (XmlNode childNode in parentNode.ChildNodes)
						{
							nav.SelectSingleNode("ns1:" + childNode.Name, this.NamespaceManager).InnerXml = childNode.InnerText;
						}
						nav.MoveToNext();
					}
					nav.DeleteSelf();

					// A fresh navigator from the root is used because nav sat on the node just
					// deleted.
					nav = this.CreateNavigator();
					nav.MoveToRoot();
					entry = nav.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/ns1:Party/ns1:Phone", this.NamespaceManager);
					nav.MoveTo(entry);
					foreach (XmlNode parentNode in srcDoc.SelectNodes("ns:Party/ns:Phone", ns))
					{
						entry = nav.Clone();
						nav.InsertAfter(entry);
						foreach (XmlNode childNode in parentNode.ChildNodes)
						{
							nav.SelectSingleNode("ns1:" + childNode.Name, this.NamespaceManager).InnerXml = childNode.InnerText;
						}
						nav.MoveToNext();
					}
					nav.DeleteSelf();
			
					nav = this.CreateNavigator();
					nav.MoveToRoot();
					entry = nav.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/ns1:Party/ns1:EMailAddress", this.NamespaceManager);
					nav.MoveTo(entry);
					foreach (XmlNode parentNode in srcDoc.SelectNodes("ns:Party/ns:EMailAddress", ns))
					{
						entry = nav.Clone();
						nav.InsertAfter(entry);
						foreach (XmlNode childNode in parentNode.ChildNodes)
						{
							nav.SelectSingleNode("ns1:" + childNode.Name, this.NamespaceManager).InnerXml = childNode.InnerText;
						}
						nav.MoveToNext();
					}
					nav.DeleteSelf();
				}
            }

        }
	}
        /// <summary>
        /// FormState keeps this value between the Loading and Submit events of one session.
        /// </summary>
        private string SaveLocation {
            get { return (string)FormState["SaveLocation"]; }
            set { FormState["SaveLocation"] = value; }
        }

        private void SubmitForm() {

            // Get Policy Number
            XPathNavigator nav = this.MainDataSource.CreateNavigator();
            XPathNavigator navPolNo = nav.SelectSingleNode("//ns1:PolNumber", this.NamespaceManager);

            // A blank number becomes a 14-digit timestamp of day, month, four-digit year, hours,
            // minutes and seconds.
            if (navPolNo.Value == null || navPolNo.Value == "") {
                navPolNo.SetValue(DateTime.Now.ToString("ddMMyyyyHHmmss"));
            }

            FileSubmitConnection conn = (FileSubmitConnection)this.DataConnections["SharePoint Library Submit"];
            // The file name is read from the policy number node, so the value set above names the
            // submitted file.
            conn.Filename.XPath = "//ns1:PolNumber";
            conn.FolderUrl = SaveLocation;
            conn.Execute();            
        }

        public void FormEvents_Submit(object sender, SubmitEventArgs e) {
            try {
                SubmitForm();
                e.CancelableArgs.Cancel = false;
            }
            catch (Exception ) {
                e.CancelableArgs.Cancel = true;
            }
        }

        #endregion
    }
}
