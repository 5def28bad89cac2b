// Stand-in for the SharePoint installer library, which commands SharePoint, IIS and SQL Server:
// nothing is set up here. Each action asked of it is recorded, in order and with its arguments, as
// a line "Class.Method(arg, arg, ...)" of SharePointInstallerLibrary.log in the current directory,
// and it returns what the callers use: the new site's id (2, 3, ... in order, site 1 being the
// default web site), the port of a URL, and the LOB system instance named in a BDC model file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace SharePointInstallerLibrary
{
    public abstract class InstallerLibraryComponent
    {
        public const string LogFile = "SharePointInstallerLibrary.log";

        public string ApplicationName { get; set; }

        protected void Record(string action, params object[] args)
        {
            string line = GetType().Name + "." + action + "(" + string.Join(", ", args.Select(Text)) + ")";
            File.AppendAllText(LogFile, line + Environment.NewLine);
        }

        private static string Text(object arg)
        {
            if (arg is string[])
                return string.Join("|", (string[])arg);
            if (arg is List<BDCValues>)
                return "BDCValues[" + ((List<BDCValues>)arg).Count + "]";
            return Convert.ToString(arg);
        }
    }

    public class BDCValues
    {
    }

    public class InstallSharePointFeature : InstallerLibraryComponent
    {
        private static int lastSiteId = 1;

        public int CreateWebApp(string title, string url) { Record(nameof(CreateWebApp), title, url); return ++lastSiteId; }
        public int GetPort(string url) { Record(nameof(GetPort), url); return new Uri(url).Port; }
        public void UpdateUserRights(string path, string folder, string account, string[] rights) { Record(nameof(UpdateUserRights), path, folder, account, rights); }
        public void InstallWebParts(string targetDir, string feature) { Record(nameof(InstallWebParts), targetDir, feature); }
        public void InstallSitePages(string targetDir) { Record(nameof(InstallSitePages), targetDir); }
        public void InstallDocumentLibrary(string targetDir, string feature) { Record(nameof(InstallDocumentLibrary), targetDir, feature); }
        public void InstallSiteDefinition(string targetDir) { Record(nameof(InstallSiteDefinition), targetDir); }
        public void UploadInfopathForm(string targetDir) { Record(nameof(UploadInfopathForm), targetDir); }
        public void CreateSPSite(string url, string template, string emailId, string ownerLogin, string userName, string title, string description) { Record(nameof(CreateSPSite), url, template, emailId, ownerLogin, userName, title, description); }
        public void UpdateWebConfigSafeControls(string url, string assembly, string nameSpace, string ownerLogin) { Record(nameof(UpdateWebConfigSafeControls), url, assembly, nameSpace, ownerLogin); }
        public void UpdateWebConfigAppSettings(string url, string entryName, string ownerLogin, string key, string value) { Record(nameof(UpdateWebConfigAppSettings), url, entryName, ownerLogin, key, value); }
        public void UpdateSiteWebConfigAppSettings(string virtualDirectory, string siteName, string key, string value) { Record(nameof(UpdateSiteWebConfigAppSettings), virtualDirectory, siteName, key, value); }
        public void UpdateSiteWebConfigConnectionString(string virtualDirectory, string siteName, string name, string connectionString) { Record(nameof(UpdateSiteWebConfigConnectionString), virtualDirectory, siteName, name, connectionString); }
        public void ActivateInfopathForm(string targetDir, string url) { Record(nameof(ActivateInfopathForm), targetDir, url); }
        public void updateUDCX(string targetDir, string url, string libraryName) { Record(nameof(updateUDCX), targetDir, url, libraryName); }
        public void ResetIIS() { Record(nameof(ResetIIS)); }
        public void AddPages(string targetDir, string feature, string url) { Record(nameof(AddPages), targetDir, feature, url); }
        public void InstallWorkFlow(string targetDir, string name) { Record(nameof(InstallWorkFlow), targetDir, name); }
        public void ActivateFeature(string url, string feature) { Record(nameof(ActivateFeature), url, feature); }
        public void AttachWorkFlow(string url, string listName, string taskList, string historyList, string historyDescription, string workflowId, string feature, bool autoStart) { Record(nameof(AttachWorkFlow), url, listName, taskList, historyList, historyDescription, workflowId, feature, autoStart); }
        public void UpdateWebpartConfigValues(string pageUrl, string assembly, string typeName, string property, string value) { Record(nameof(UpdateWebpartConfigValues), pageUrl, assembly, typeName, property, value); }

        // The instance name is the first LobSystemInstance named in the model file.
        public string InstallBDC(string centralAdminUrl, string modelFile, List<BDCValues> values)
        {
            Record(nameof(InstallBDC), centralAdminUrl, modelFile, values);
            XmlDocument model = new XmlDocument();
            model.Load(modelFile);
            foreach (XmlElement instance in model.GetElementsByTagName("LobSystemInstance"))
                return instance.GetAttribute("Name");
            throw new InvalidDataException("The BDC model " + modelFile + " names no LobSystemInstance");
        }
    }

    public class UnInstallSharePointFeature : InstallerLibraryComponent
    {
        public void UnInstallBDC(string centralAdminUrl, string instanceName) { Record(nameof(UnInstallBDC), centralAdminUrl, instanceName); }
        public void UnInstallWebParts(string targetDir, string url, string feature) { Record(nameof(UnInstallWebParts), targetDir, url, feature); }
        public void UnInstallSitePages(string targetDir, string url) { Record(nameof(UnInstallSitePages), targetDir, url); }
        public void UnInstallDocumentLibrary(string targetDir, string url, string feature) { Record(nameof(UnInstallDocumentLibrary), targetDir, url, feature); }
        public void UnInstallWorkFlow(string targetDir, string url, string name) { Record(nameof(UnInstallWorkFlow), targetDir, url, name); }
        public void UnInstallSiteDefinition(string targetDir) { Record(nameof(UnInstallSiteDefinition), targetDir); }
        public void DeleteWebApp(string url) { Record(nameof(DeleteWebApp), url); }
        public void RemoveInfoPathForm(string targetDir) { Record(nameof(RemoveInfoPathForm), targetDir); }
        public void ResetIIS() { Record(nameof(ResetIIS)); }
    }

    public class InstallWebService : InstallerLibraryComponent
    {
        public void CreateVDir(int siteId, string name, string path) { Record(nameof(CreateVDir), siteId, name, path); }
    }

    public class UnInstallWebService : InstallerLibraryComponent
    {
        public void DeleteVDir(int siteId, string name) { Record(nameof(DeleteVDir), siteId, name); }
    }

    public class SetupDatabase : InstallerLibraryComponent
    {
        public string DbName { get; set; }
        public string BackUpFilePath { get; set; }
        public string ServerName { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        public void DropDB() { Record(nameof(DropDB), ServerName, DbName, Login); }
        public void CreateDB() { Record(nameof(CreateDB), ServerName, DbName, Login, BackUpFilePath); }
    }
}
