/*
 * Runs the installer host example with a set of install arguments, each test in its own copy. The
 * tests then check the lines its installer library wrote to a log in that copy. Target makes the
 * install folder, optionally with two model files. Install runs the host and hands back both its
 * printed output and the recorded actions. Actions reads and then deletes the log, so calls made
 * one after another in the same copy each see only their own actions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Runs the installer custom actions in the installer host example, each test in its own copy of
// it, reading the actions that the installer library stand-in recorded there.
public class SharePointCustomActionsTests
{
    /// <summary>
    /// Recorded site URLs carry this machine's name in place of the host given in /siteurl, so
    /// expectations are built from it.
    /// </summary>
    static readonly string Host = Environment.MachineName;

    // A target folder whose BDC folder holds two models, of the LOB system instances A and B.
    static string Target(bool withModels)
    {
        // The trailing slash lets later paths be made by plain concatenation, as in the expected
        // model and backup paths.
        string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(target);
        if (withModels)
        {
            Directory.CreateDirectory(target + "BDC");
            File.WriteAllText(target + "BDC/ModelA.xml", "<LobSystem Name='LA'><LobSystemInstances><LobSystemInstance Name='A'/></LobSystemInstances></LobSystem>");
            File.WriteAllText(target + "BDC/ModelB.xml", "<LobSystem Name='LB'><LobSystemInstances><LobSystemInstance Name='B'/></LobSystemInstances></LobSystem>");
        }
        return target;
    }

    static List<string> Install(string folder, string target, out List<string> output)
    {
        // The owner login has a doubled backslash on the command line, yet actions show a single
        // one, and the saved user name is the part after it. The event-log variable sends Mono's
        // local event log into the copy's folder, where the failure test looks for it.
        output = Examples.Run("InstallerHost", "/ownerlogin=DOMAIN\\\\ann \"/targetdir=" + target + "\" /siteurl=http://localhost:8080/ " +
            "/emailid=care@example.com /dbservername=127.0.0.1 /dblogin=annsql /dbpassword=secret1 /centraladminurl=http://127.0.0.1:9000/", folder,
            new Dictionary<string, string> { { "MONO_EVENTLOG_TYPE", "local:" + Path.Combine(folder, "eventlog") } });
        return Actions(folder);
    }

    static List<string> Actions(string folder)
    {
        string log = Path.Combine(folder, "SharePointInstallerLibrary.log");
        // A missing log reads as no actions.
        List<string> actions = File.Exists(log) ? File.ReadAllLines(log).ToList() : new List<string>();
        File.Delete(log);
        return actions;
    }

    [Fact]
    public void InstallRecordsEachStepAndSavesTheState()
    {
        string folder = Examples.Copy("InstallerHost"), target = Target(true);
        List<string> output;
        List<string> actions = Install(folder, target, out output);
        // Creating the web application is the first recorded action, with the port taken from
        // /siteurl.
        Assert.Equal("InstallSharePointFeature.CreateWebApp(Insurance Life and Annuity, http://" + Host + ":8080)", actions[0]);
        Assert.Contains("InstallSharePointFeature.UpdateSiteWebConfigAppSettings(, Insurance Life and Annuity - 8080, FormLibraryUrl, http://" + Host + ":8080/Insurance Library)", actions);
        Assert.Contains("InstallSharePointFeature.UpdateSiteWebConfigAppSettings(, Insurance Life and Annuity - 8080, XMLUrl, http://" + Host + ":8080/SilverlightComponent/XMLData/UserInfoData.xml)", actions);
        foreach (string key in new[] { "UWWSUrl", "MIBUrl", "APSUrl", "CreditUrl", "ParamedUrl", "NetIncome" })
            Assert.Single(actions, a => a.StartsWith("InstallSharePointFeature.UpdateWebConfigAppSettings(http://" + Host + ":8080, " + key + ", DOMAIN\\ann, " + key + ", "));
        Assert.Single(actions, a => a.Contains("InfoPathUrl, http://" + Host + ":8080/_layouts/FormServer.aspx?XsnLocation="));
        Assert.Single(actions, a => a.Contains("SharepointSiteUrl, http://" + Host + ":8080)"));
        // The connection string is set twice, both times from the /dbservername, /dblogin and
        // /dbpassword values.
        Assert.Equal(2, actions.Count(a => a.StartsWith("InstallSharePointFeature.UpdateSiteWebConfigConnectionString(") && a.Contains("ACORDConnection, Data Source=127.0.0.1;Initial Catalog=ACORDDatabase;User ID=annsql;pwd=secret1)")));
        Assert.Contains("SetupDatabase.CreateDB(127.0.0.1, ACORDDatabase, annsql, " + target + "DB Bakup\\InsAndAnn.bak)", actions);
        // There is one BDC install per model file; they are sorted because the order in which they
        // were recorded is not fixed here.
        Assert.Equal(new[] { "InstallSharePointFeature.InstallBDC(http://127.0.0.1:9000/, " + target + "BDC/ModelA.xml, BDCValues[0])",
            "InstallSharePointFeature.InstallBDC(http://127.0.0.1:9000/, " + target + "BDC/ModelB.xml, BDCValues[0])" },
            actions.Where(a => a.StartsWith("InstallSharePointFeature.InstallBDC(")).OrderBy(a => a));
        // The saved instance list names both models' LOB system instances, each followed by a
        // comma.
        Assert.Contains("state bdcInstances = A,B,", output);
        Assert.Contains("state portNo = 8080", output);
        Assert.Contains("state siteUrl = http://" + Host + ":8080", output);
        Assert.Contains("state userName = ann", output);
    }

    [Fact]
    public void AFailedInstallLogsTheErrorAndSavesNoState()
    {
        string folder = Examples.Copy("InstallerHost");
        List<string> output;
        // Without a BDC folder the install stops before any BDC install or IIS reset, and nothing
        // is saved.
        List<string> actions = Install(folder, Target(false), out output);
        Assert.DoesNotContain(output, l => l.StartsWith("state "));
        Assert.Contains("Install failed: There was error in installing ILA Installer. Installation will abort now. Please view error in Application EventViewer.", output);
        Assert.DoesNotContain(actions, a => a.Contains("InstallBDC") || a.Contains("ResetIIS"));
        string[] events = Directory.GetFiles(Path.Combine(folder, "eventlog", "Application"), "*.log");
        // The entry carries the installer's source name and the exception type.
        Assert.Contains(events, e => File.ReadAllText(e).Contains("Source: ILA Installer") && File.ReadAllText(e).Contains("DirectoryNotFoundException"));
    }

    [Fact]
    public void CommitSetsCustomerCareOnTheThreePagesAndAttachesTheWorkflow()
    {
        string folder = Examples.Copy("InstallerHost");
        List<string> output;
        List<string> actions = Install(folder, Target(true), out output);
        foreach (string page in new[] { "default.aspx", "Home.aspx", "CustomerCenter.aspx" })
            Assert.Contains("InstallSharePointFeature.UpdateWebpartConfigValues(http://" + Host + ":8080/" + page + ", StartCommunicator, WebPartCommunicator, CustomerCare, sip:care@example.com)", actions);
        // The workflow is attached to the library exactly once.
        Assert.Single(actions, a => a.StartsWith("InstallSharePointFeature.AttachWorkFlow(http://" + Host + ":8080, Insurance Library, "));
    }

    [Fact]
    public void UninstallRemovesTheSavedBDCInstancesAndTheWebApplication()
    {
        string folder = Examples.Copy("InstallerHost");
        List<string> output;
        Install(folder, Target(true), out output);
        // The uninstall runs in the same copy, so it reads the saved instances and removes A then
        // B in the saved order.
        Assert.Contains("Uninstalled", Examples.Run("InstallerHost", "/uninstall", folder));
        List<string> actions = Actions(folder);
        Assert.Equal(new[] { "UnInstallSharePointFeature.UnInstallBDC(http://127.0.0.1:9000/, A)", "UnInstallSharePointFeature.UnInstallBDC(http://127.0.0.1:9000/, B)" },
            actions.Where(a => a.Contains("UnInstallBDC")));
        Assert.Contains("UnInstallSharePointFeature.DeleteWebApp(http://" + Host + ":8080)", actions);
        Assert.Contains("UnInstallWebService.DeleteVDir(2, SilverlightComponent)", actions);
    }
}
