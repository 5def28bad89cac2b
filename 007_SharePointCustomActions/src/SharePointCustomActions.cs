/*
 * Installs, finishes and removes a SharePoint application through the Windows Installer custom
 * action hooks, which the RunInstaller attribute exposes to installer tooling. Install reads its
 * settings from Context.Parameters and the Central Administration URL from the registry, then
 * creates the web application, database, virtual directories, content, configuration entries and
 * BDC instances. After all of that succeeds, it records the values uninstall will need in
 * stateSaver. Commit runs later with the same Context parameters and adds pages, the workflow and
 * web part settings. OnBeforeUninstall reads only the saved keys and removes the pieces in its own
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using SharePointInstallerLibrary;

namespace SharePointCustomActions
{
    /// <summary>
    /// Custom actions to install the SharePoint solution.
    /// </summary>
    [RunInstaller(true)]
    public class SharePointCustomActions : Installer
    {
        #region "Global Declarations"

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose; nothing else in the
        /// class adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //Error message to be displayed in case of Installation failure
        string strErrorTemplate = "There was error in installing {0}. Installation will abort now. Please view error in Application EventViewer.";
        string strErrorHeaderTemplate = "Installation - {0}";
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that Install opens to read the value named by
        /// strAdminName; that value becomes the Central Administration address used for every BDC
        /// call and saved as centralAdminUrl.
        /// </summary>
        string strSubKey = "SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0\\WSS";
        /// <summary>
        /// If this value is absent, GetValue returns null and the BDC steps receive a null admin
        /// URL.
        /// </summary>
        string strAdminName="CentralAdministrationURL";
        #endregion

        /// <summary>
        /// Constructor for SharePointCustomActions Class
        /// </summary>
        public SharePointCustomActions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Performs special operations during Install Action.
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            InstallSharePointFeature sharePointFeature = new InstallSharePointFeature();
            // CreateSubKey opens the key, creating it if it is missing, and asks for write access,
            // so it needs rights to HKEY_LOCAL_MACHINE; it runs before the try, so the catch below
            // does not log a failure here.
            RegistryKey wssKey = Registry.LocalMachine.CreateSubKey(strSubKey);
            
            
            // Set before any other call because the catch block uses it both as the event log
            // source and in the error message.
            sharePointFeature.ApplicationName = "ILA Installer";

            // Collects BDC instance names, each followed by a comma, for OnBeforeUninstall to
            // split; it stays empty if the BDC folder holds no XML files.
            string bdcInstances = "";
            string strSiteTemplate = "ILASite";
            string strSiteTitle = "Insurance Life and Annuity";
            string strSiteDesc = "Insurance Life and Annuity";

            // A missing ownerlogin or siteurl parameter gives null, and the calls on the following
            // lines then throw before the try is reached, so no event log entry is written.
            string strOwnerLogin = Context.Parameters["ownerlogin"];
            // Keeps the text after the first backslash, so "CORP\owner" gives "owner"; with no
            // backslash IndexOf returns -1, the start index becomes 0 and the whole login is used.
            string strUserName = strOwnerLogin.Substring(strOwnerLogin.IndexOf('\\') + 1);
            // Folder names are appended to targetdir with no separator throughout this class, so
            // the value must end with a backslash.
            string strTargetDir = Context.Parameters["targetdir"];
            string strSiteUrl = Context.Parameters["siteurl"];
            string strEmailId = Context.Parameters["emailid"];
            string strDBServerName = Context.Parameters["dbservername"];


            // Read once and the key closed at once; the value is then held only as a string for
            // the BDC steps and the saved state.
            string strAdminUrl = (string)wssKey.GetValue(strAdminName);
            wssKey.Close();
            
            if (strSiteUrl.ToLower().Contains("localhost"))
            {
                strSiteUrl = Regex.Replace(strSiteUrl, "localhost", Environment.MachineName, RegexOptions.IgnoreCase);
            }

            // Only one trailing slash is removed; this trimmed form is what every later step
            // receives and what is saved as siteUrl.
            if (strSiteUrl.ToLower().EndsWith("/"))
            {
                strSiteUrl = strSiteUrl.Substring(0, strSiteUrl.Length - 1);
            }


            try
            {
                //Creation of Web Application
                int siteId = sharePointFeature.CreateWebApp(strSiteTitle, strSiteUrl);
                // The port from the same URL is joined with the title into a site name such as
                // "Insurance Life and Annuity - 80" for the config calls below. The siteId
                // returned above is used only for the Silverlight virtual directory and is saved
                // for uninstall.
                int portNo = sharePointFeature.GetPort(strSiteUrl);

                //Install database
                installDatabase(strTargetDir, strDBServerName);
                
                //Install Services
                System.Console.WriteLine("Webs services - start");
                // Creates the service virtual directories; see installWebservices for the site ids
                // and physical paths.
                installWebservices(siteId); 
                System.Console.WriteLine("Webs services - end");
               
  
                //Setting the Data Access Rights
                System.Console.WriteLine("Access Rights - start");
                // Grants Authenticated Users the listed rights codes on XMLDATA under targetdir
                // plus "InsuranceSilverlight", for example "C:\App\InsuranceSilverlight".
                sharePointFeature.UpdateUserRights(
                        strTargetDir + "InsuranceSilverlight", 
                        "XMLDATA", 
                        "NT AUTHORITY\\Authenticated Users", 
                        new string[] {"R", "W", "C", "F"});
                System.Console.WriteLine("Access Rights - start");
               

                //Intall WebPart
                System.Console.WriteLine("web parts - start");
                // Both web part packages are read from the install directory; OnBeforeUninstall
                // removes the same two names.
                sharePointFeature.InstallWebParts(strTargetDir, "ILA.GetInsuranceRequestStatus");
                sharePointFeature.InstallWebParts(strTargetDir, "ILA.StartCommunicator");
                System.Console.WriteLine("web parts - end");

                //Install Site Pages
                System.Console.WriteLine("Site pages - start");
                sharePointFeature.InstallSitePages(strTargetDir);
                System.Console.WriteLine("Site pages - end");

                //Install Document Library
                System.Console.WriteLine("Doc lib - start");
                sharePointFeature.InstallDocumentLibrary(strTargetDir, "ILA.InsuranceLibrary");
                System.Console.WriteLine("Doc lib - end");


                //Install Site definition
                System.Console.WriteLine("Site Defn - start");
                // The site definition and the InfoPath upload both come before CreateSPSite in
                // this sequence.
                sharePointFeature.InstallSiteDefinition(strTargetDir);
                System.Console.WriteLine("Site Defn - end");

                //Upload InfoPath Form
                System.Console.WriteLine("AddInfoPath - Start");
                sharePointFeature.UploadInfopathForm(strTargetDir);
                System.Console.WriteLine("AddInfoPath - End");


                //Create Site
                System.Console.WriteLine("create site - starts");
                // Creates the site at the normalised URL from the strSiteTemplate name, with the
                // full owner login, the short user name from above and the email parameter.
                sharePointFeature.CreateSPSite(strSiteUrl, strSiteTemplate, strEmailId, strOwnerLogin, strUserName, strSiteTitle, strSiteDesc);
                System.Console.WriteLine("create site - ends");

                //Update Web Config for Safe Control
                System.Console.WriteLine("update safe control entry - start");
                // Registers each web part assembly, given by full assembly name and type name, as
                // a safe control for the site; the full names must match the deployed assemblies
                // exactly.
                sharePointFeature.UpdateWebConfigSafeControls(strSiteUrl, "StartCommunicator, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cbc1f33e164593d1", "StartCommunicator", strOwnerLogin);
                sharePointFeature.UpdateWebConfigSafeControls(strSiteUrl, "GetOrderRequestStatus, Version=1.0.0.0, Culture=neutral, PublicKeyToken=2d339f8a15519897", "GetOrderRequestStatus", strOwnerLogin);
                
                System.Console.WriteLine("update safe control entry - end");

                //Update the Web Config with App settings
                System.Console.WriteLine("update AppSettings entry - start");

                string formLibUrl = string.Empty;
                string xmlUrl = string.Empty;
                if (strSiteUrl.EndsWith("/"))
                {
                    formLibUrl = strSiteUrl + "Insurance Library";
                    xmlUrl = strSiteUrl + "SilverlightComponent/";
                }
                else
                {
                    formLibUrl = strSiteUrl + "/Insurance Library";
                    xmlUrl = strSiteUrl + "/SilverlightComponent/";
                }

                sharePointFeature.UpdateSiteWebConfigAppSettings("", strSiteTitle + " - " + portNo.ToString(), "FormLibraryUrl", formLibUrl);
                sharePointFeature.UpdateSiteWebConfigAppSettings("", strSiteTitle + " - " + portNo.ToString(), "XMLUrl", xmlUrl + "XMLData/UserInfoData.xml");
                // These entries are written through the site URL and owner login rather than the
                // site name. The service URLs use the virtual directory names that
                // installWebservices creates, and NetIncome is stored as the text "100000".
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "UWWSUrl", strOwnerLogin, "UWWSUrl", "http://localhost/UnderwritingService/Service.asmx");
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "MIBUrl", strOwnerLogin, "MIBUrl", "http://localhost/FulfillerMIBService/Service.asmx");
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "APSUrl", strOwnerLogin, "APSUrl", "http://localhost/FulfillerAPSService/Service.asmx");
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "CreditUrl", strOwnerLogin, "CreditUrl", "http://localhost/FulfillerCreditService/Service.asmx");
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "ParamedUrl", strOwnerLogin, "ParamedUrl", "http://localhost/FulfillerParamedService/Service.asmx");
                sharePointFeature.UpdateWebConfigAppSettings(strSiteUrl, "NetIncome", strOwnerLogin, "NetIncome", "100000");
                
                System.Console.WriteLine("update AppSettings entry - end");


                //Update the silver light Web Config with App settings
                System.Console.WriteLine("update WebConfig AppSettings entry - start");

                string strTemplatePath = string.Format("{0}/_layouts/FormServer.aspx?XsnLocation={0}/FormServerTemplates/InsuranceLifeAndAnnuityForm.xsn&amp;SaveLocation={0}/Insurance%20Library&amp;Source={0}/_layouts/SPSTipsFormRedirector.aspx?target={1}Default.aspx&amp;DefaultItemOpen=1", strSiteUrl, xmlUrl);
                // Both settings go to the SilverlightComponent directory's configuration under the
                // same port-based site name as the root settings.
                sharePointFeature.UpdateSiteWebConfigAppSettings("SilverlightComponent", strSiteTitle + " - " + portNo.ToString(), "InfoPathUrl", strTemplatePath);
                sharePointFeature.UpdateSiteWebConfigAppSettings("SilverlightComponent", strSiteTitle + " - " + portNo.ToString(), "SharepointSiteUrl", strSiteUrl);

                System.Console.WriteLine("update WebConfig AppSettings entry - end");


                //Connection String Configuration
                System.Console.WriteLine("update WebConfig Connectionstring entry - start");
                
                // Built once and written to two places: the OrderStatus directory under "Default
                // Web Site" and the root of the new site. The database name matches the one
                // installDatabase restores, and the credentials are the same dblogin and
                // dbpassword parameters.
                string silverLightDBConnection = string.Format(@"Data Source={0};Initial Catalog=ACORDDatabase;User ID={1};pwd={2}",strDBServerName, Context.Parameters["dblogin"], Context.Parameters["dbpassword"]);
                sharePointFeature.UpdateSiteWebConfigConnectionString("OrderStatus", "Default Web Site", "ACORDConnection", silverLightDBConnection);
                sharePointFeature.UpdateSiteWebConfigConnectionString("", strSiteTitle + " - " + portNo.ToString(), "ACORDConnection", silverLightDBConnection);

                
                System.Console.WriteLine("update WebConfig Connectionstring entry - end");

                System.Console.WriteLine("Create BDC - start");
                // This uninstall helper is created only to clear BDC instances before they are
                // installed again.
                UnInstallSharePointFeature unInstallSharePointFeature = new UnInstallSharePointFeature();
                DirectoryInfo dirInfo = new DirectoryInfo(strTargetDir + "BDC");
                foreach (FileInfo file in dirInfo.GetFiles("*.xml", SearchOption.TopDirectoryOnly))
                {
                    // The file name without ".xml" is removed first and then installed from the
                    // file. Each name InstallBDC returns is appended with a comma, so returned
                    // names A and B give "A,B,".
                    unInstallSharePointFeature.UnInstallBDC(strAdminUrl,file.Name.Replace(".xml",""));
                    string strInstance = sharePointFeature.InstallBDC(strAdminUrl, file.FullName, new List<BDCValues>());
                    bdcInstances = bdcInstances + strInstance + ",";
                }
                System.Console.WriteLine("Create BDC - end");

                //Activate InfoPath Form
                System.Console.WriteLine("ActivateInfoPath - Start");
                // Activation and the data connection update both target "Insurance Library", the
                // same library named in FormLibraryUrl.
                sharePointFeature.ActivateInfopathForm(strTargetDir, strSiteUrl);
                System.Console.WriteLine("AddInfoPath - End");

                System.Console.WriteLine("AddUDCX - Start");
                sharePointFeature.updateUDCX(strTargetDir, strSiteUrl, "Insurance Library");
                System.Console.WriteLine("AddInfoPath - End");


                // The keys are added only after every step above has succeeded, and
                // OnBeforeUninstall reads these exact names, so renaming a key here needs the same
                // change there; targetDir and programDir hold the same value.
                base.Install(stateSaver);

                stateSaver.Add("appName", sharePointFeature.ApplicationName);
                stateSaver.Add("targetDir", strTargetDir);
                stateSaver.Add("programDir", strTargetDir);
                stateSaver.Add("ownerLogin", strOwnerLogin);
                stateSaver.Add("userName", strUserName);
                stateSaver.Add("emailId", strEmailId);
                stateSaver.Add("siteTemplate", strSiteTemplate);
                stateSaver.Add("siteTitle", strSiteTitle);
                stateSaver.Add("siteDesc", strSiteDesc);
                stateSaver.Add("siteUrl", strSiteUrl);
                stateSaver.Add("siteId", siteId.ToString());
                stateSaver.Add("portNo", portNo.ToString());
                stateSaver.Add("dbServer", strDBServerName);
                // Saved with its trailing comma; OnBeforeUninstall depends on that by skipping the
                // last element after splitting.
                stateSaver.Add("bdcInstances", bdcInstances);
                stateSaver.Add("centralAdminUrl", strAdminUrl);
                


                // IIS is reset last, after every configuration write and after the state has been
                // saved.
                sharePointFeature.ResetIIS();
            }
            catch (Exception e)
            {
                // The exception is logged under the application name and the install fails with
                // it, so the state keys are never saved.
                EventLog.WriteEntry(sharePointFeature.ApplicationName, e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                // The base Rollback runs on the same dictionary before the InstallException is
                // raised; the message reads "There was error in installing ILA Installer...",
                // followed by the template's remaining text.
                base.Rollback(stateSaver);
                throw new InstallException(string.Format(strErrorTemplate, sharePointFeature.ApplicationName), e);
            }
        }

        /// <summary>
        /// Performs specialized task
        /// </summary>
        /// <param name="savedState"></param>
        public override void Commit(IDictionary savedState)
        {
            // Calls base.Commit first, then runs the remaining SharePoint steps. Its inputs come
            // from Context.Parameters rather than savedState, so targetdir, siteurl and emailid
            // must also be supplied to the commit phase.
            base.Commit(savedState);
            InstallSharePointFeature sharePointFeature = new InstallSharePointFeature();
            sharePointFeature.ApplicationName = "ILA Installer";

            string strTargetDir = Context.Parameters["targetdir"];
            string strSiteUrl = Context.Parameters["siteurl"];
            string strEmailId = Context.Parameters["emailid"];

            // Same localhost and trailing-slash normalisation as Install, so both phases use the
            // same URL.
            if (strSiteUrl.ToLower().Contains("localhost"))
            {
                strSiteUrl = Regex.Replace(strSiteUrl, "localhost", Environment.MachineName, RegexOptions.IgnoreCase);
            }

            if (strSiteUrl.ToLower().EndsWith("/"))
            {
                strSiteUrl = strSiteUrl.Substring(0, strSiteUrl.Length - 1);
            }

            try
            {
                //Add Pages
                System.Console.WriteLine("AddPages - start");
                sharePointFeature.AddPages(strTargetDir, "ILA.ILASitePage", strSiteUrl);
                System.Console.WriteLine("AddPages - end");

                //Install WorkFlow
                System.Console.WriteLine("install WorkFlow - start");
                // The workflow is installed from the target directory, and then the feature
                // "ILA.ACORDWorkFlow" is activated on the site; AttachWorkFlow names that same
                // feature, so it comes after activation.
                sharePointFeature.InstallWorkFlow(strTargetDir, "ILAWorkflow");
                System.Console.WriteLine("install WorkFlow - end");

                //Activate WorkFlow
                System.Console.WriteLine("install WorkFlow - start");
                sharePointFeature.ActivateFeature(strSiteUrl, "ILA.ACORDWorkFlow");
                System.Console.WriteLine("install WorkFlow - end");


                //Attach WorkFlow
                System.Console.WriteLine("Attach WorkFlow - start");
                // Attaches the workflow to "Insurance Library" with the task and history list
                // names, the identifier string and the feature name; the final false is passed
                // through unchanged.
                sharePointFeature.AttachWorkFlow(strSiteUrl, "Insurance Library", "Tasks", "WorkFlow History", "History List", "72A12571-BBAD-4c24-83D0-E8B00208A199", "ILA.ACORDWorkFlow", false);
                System.Console.WriteLine("Attach WorkFlow - end");

                System.Console.WriteLine("Updating WebPart Config - Start");
                string orderStatusPage = string.Empty;
                string homePage = string.Empty;
                string ccPage = string.Empty;
                if (strSiteUrl.EndsWith("/"))
                {
                    orderStatusPage = strSiteUrl + "default.aspx";
                    homePage = strSiteUrl + "Home.aspx";
                    ccPage = strSiteUrl + "CustomerCenter.aspx";
                }
                else
                {
                    orderStatusPage = strSiteUrl + "/default.aspx";
                    homePage = strSiteUrl + "/Home.aspx";
                    ccPage = strSiteUrl + "/CustomerCenter.aspx";
                }

                // Sets the same StartCommunicator property on all three pages to "sip:" followed
                // by the emailid parameter.
                sharePointFeature.UpdateWebpartConfigValues(orderStatusPage, "StartCommunicator", "WebPartCommunicator", "CustomerCare", "sip:" + strEmailId);
                sharePointFeature.UpdateWebpartConfigValues(homePage, "StartCommunicator", "WebPartCommunicator", "CustomerCare", "sip:" + strEmailId);
                sharePointFeature.UpdateWebpartConfigValues(ccPage, "StartCommunicator", "WebPartCommunicator", "CustomerCare", "sip:" + strEmailId);
                System.Console.WriteLine("Updating WebPart Config - Start");

            }
            catch (Exception e)
            {
                // Failures here are logged, rolled back and raised as InstallException in the same
                // way as in Install.
                EventLog.WriteEntry(sharePointFeature.ApplicationName, e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                base.Rollback(savedState);
                throw new InstallException(string.Format(strErrorTemplate, sharePointFeature.ApplicationName), e);
            }
        }



        /// <summary>
        /// UnInstalls Custom Action
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            // Takes everything from the state Install saved: Convert.ToString turns a missing key
            // into an empty string and Convert.ToInt32 turns it into 0. There is no try block, so
            // an exception from any step stops the later steps and leaves this method.
            UnInstallSharePointFeature unInstallSharePointFeature = new UnInstallSharePointFeature();
            unInstallSharePointFeature.ApplicationName = System.Convert.ToString(savedState["appName"]);
            string strTargetDir = System.Convert.ToString(savedState["targetDir"]);
            string strOwnerLogin = System.Convert.ToString(savedState["ownerLogin"]);
            string strUserName = System.Convert.ToString(savedState["userName"]);
            string strEmailId = System.Convert.ToString(savedState["emailId"]);
            string strSiteTemplate = System.Convert.ToString(savedState["siteTemplate"]);
            string strSiteTitle = System.Convert.ToString(savedState["siteTitle"]);
            string strSiteDesc = System.Convert.ToString(savedState["siteDesc"]);
            string strSiteUrl = System.Convert.ToString(savedState["siteUrl"]);
            int siteId = System.Convert.ToInt32(savedState["siteId"]);
            int portNo = System.Convert.ToInt32(savedState["portNo"]);
            string strDBServerName = System.Convert.ToString(savedState["dbServer"]);
            string bdcInstances = System.Convert.ToString(savedState["bdcInstances"]);
            string strAdminUrl = System.Convert.ToString(savedState["centralAdminUrl"]);

            //Uninstall Services
            System.Console.WriteLine("UnInstalling Web services - start");
            // Web services and the database are removed first, using the saved siteId and database
            // server.
            uninstallWebservices(siteId);
            System.Console.WriteLine("UnInstalling Web services - end");

            //Uninstall database
            System.Console.WriteLine("UnInstalling Database - start");
            uninstallDatabase(strDBServerName);
            System.Console.WriteLine("UnInstalling Database - end");

            System.Console.WriteLine("Delete BDC - start");
            // "A,B," splits into "A", "B" and an empty last element, and the loop stops one short
            // of the end, so only A and B are removed. An empty saved value splits into one
            // element and the loop body never runs.
            string[] instances = bdcInstances.Split(',');
            for (int index = 0; index < instances.Length - 1; index++)
            {
                unInstallSharePointFeature.UnInstallBDC(strAdminUrl, instances[index]);
            }
            System.Console.WriteLine("Delete BDC - end");

            System.Console.WriteLine("UnInstalling web parts - start");
            // Web parts, pages, the library and the workflow are removed against the saved site
            // URL before the web application itself is deleted below.
            unInstallSharePointFeature.UnInstallWebParts(strTargetDir, strSiteUrl, "ILA.GetInsuranceRequestStatus");
            unInstallSharePointFeature.UnInstallWebParts(strTargetDir, strSiteUrl, "ILA.StartCommunicator");
            System.Console.WriteLine("UnInstalling web parts - end");

            System.Console.WriteLine("UnInstalling Site pages - start");
            unInstallSharePointFeature.UnInstallSitePages(strTargetDir, strSiteUrl);
            System.Console.WriteLine("UnInstalling Site pages - end");

            System.Console.WriteLine("UnInstalling doc lib - start");
            unInstallSharePointFeature.UnInstallDocumentLibrary(strTargetDir, strSiteUrl, "ILA.InsuranceLibrary");
            System.Console.WriteLine("UnInstalling doc lib - end");


            //Uninstall WorkFlow
            System.Console.WriteLine("uninstalling workflow- start");
            unInstallSharePointFeature.UnInstallWorkFlow(strTargetDir, strSiteUrl, "ILAWorkflow");
            System.Console.WriteLine("uninstalling workflow - end");

            System.Console.WriteLine("UnInstalling Site Defn - start");
            unInstallSharePointFeature.UnInstallSiteDefinition(strTargetDir);
            System.Console.WriteLine("UnInstalling Defn - end");

            // The web application is identified by the saved site URL, not by siteId.
            unInstallSharePointFeature.DeleteWebApp(strSiteUrl);

            System.Console.WriteLine("RemoveInfoPath - Start");
            unInstallSharePointFeature.RemoveInfoPathForm(strTargetDir);
            System.Console.WriteLine("RemoveInfoPath - End");

            // IIS is reset after all removals, and only then does the base class continue its
            // uninstall.
            unInstallSharePointFeature.ResetIIS();

            base.OnBeforeUninstall(savedState);
        }

        //Install External Webservices
        private void installWebservices(int iSiteId)
        {
            // Seven services go under site id 1 and the Silverlight directory under the new web
            // application's siteId. Each physical path is targetdir plus "Web Service\" plus a
            // folder name, and SilverlightComponent maps to the InsuranceSilverlight folder.
            InstallWebService installWebService = new InstallWebService();
            installWebService.ApplicationName = "ILA Installer";



            installWebService.CreateVDir(1, "FulfillerAPSService", Context.Parameters["targetdir"] + "Web Service\\FulfillerAPSService");
            installWebService.CreateVDir(1, "FulfillerCreditService", Context.Parameters["targetdir"] + "Web Service\\FulfillerCreditService");
            installWebService.CreateVDir(1, "FulfillerMIBService", Context.Parameters["targetdir"] + "Web Service\\FulfillerMIBService");
            installWebService.CreateVDir(1, "FulfillerParamedService", Context.Parameters["targetdir"] + "Web Service\\FulfillerParamedService");
            installWebService.CreateVDir(1, "OrderStatus", Context.Parameters["targetdir"] + "Web Service\\OrderStatus");
            installWebService.CreateVDir(1, "UnderwritingService", Context.Parameters["targetdir"] + "Web Service\\UnderwritingService");
            installWebService.CreateVDir(1, "GetUserInfo", Context.Parameters["targetdir"] + "Web Service\\GetUserInfo");
            installWebService.CreateVDir(iSiteId,"SilverlightComponent", Context.Parameters["targetdir"] + "Web Service\\InsuranceSilverlight");
        }

        //install database
        private void installDatabase(string strTargetDir, string strDBServerName)
        {
            // Works on ACORDDatabase on the given server, restoring it from "DB
            // Bakup\InsAndAnn.bak" under the install directory with the dblogin and dbpassword
            // parameters; DropDB is called before CreateDB.
            SetupDatabase setupDatabase = new SetupDatabase();
            setupDatabase.ApplicationName = "ILA Installer";

            setupDatabase.DbName = "ACORDDatabase";
            setupDatabase.BackUpFilePath = strTargetDir + "DB Bakup\\InsAndAnn.bak";
            setupDatabase.ServerName = strDBServerName;
            setupDatabase.Login = Context.Parameters["dblogin"];
            setupDatabase.Password = Context.Parameters["dbpassword"];

            setupDatabase.DropDB();
            setupDatabase.CreateDB();
        }
  
        //Uninstall external Webservices
        public void uninstallWebservices(int iSiteId)
        {
            // Removes the same eight virtual directories that installWebservices creates, with the
            // same site ids; a siteId of 0 from missing saved state is passed on unchanged.
            UnInstallWebService unInstallService = new UnInstallWebService();

            unInstallService.DeleteVDir(1, "FulfillerAPSService");
            unInstallService.DeleteVDir(1, "FulfillerCreditService");
            unInstallService.DeleteVDir(1, "FulfillerMIBService");
            unInstallService.DeleteVDir(1, "FulfillerParamedService");
            unInstallService.DeleteVDir(1, "OrderStatus");
            unInstallService.DeleteVDir(1, "UnderwritingService");
            unInstallService.DeleteVDir(1, "GetUserInfo");
            unInstallService.DeleteVDir(iSiteId, "SilverlightComponent");
        }

        //Uninstall database
        private void uninstallDatabase(string strDBServerName)
        {
            // dblogin and dbpassword are read from Context.Parameters at uninstall time because
            // they are not in the saved state, so they must be supplied to the uninstall run.
            SetupDatabase setupDatabase = new SetupDatabase();
            setupDatabase.ApplicationName = "ILA Installer";
            setupDatabase.DbName = "ACORDDatabase";
            setupDatabase.ServerName = strDBServerName;
            setupDatabase.Login = Context.Parameters["dblogin"];
            setupDatabase.Password = Context.Parameters["dbpassword"];
            setupDatabase.DropDB();
        }
    }
}
