using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

// Plays installutil's part for the installer custom actions (Mono's installutil runs an installer
// without its parameters): builds the install context from the command line (/ownerlogin=DOMAIN\user
// /targetdir=dir/ /siteurl=url /emailid=address /dbservername=server /dblogin=login /dbpassword=password),
// runs Install, then Commit, with one saved state, which it keeps in SharePointCustomActions.InstallState
// and prints; with /uninstall (and the same /dblogin and /dbpassword) it runs Uninstall with the kept
// state. /centraladminurl=url first sets the Central Administration URL in the registry, as SharePoint's
// set-up does.
public static class Program
{
    const string StateFile = "SharePointCustomActions.InstallState";

    public static void Main(string[] args)
    {
        // Mono's InstallContext keeps the leading "/" and lower-cases the values, so the parameters
        // are parsed here.
        InstallContext context = new InstallContext();
        foreach (string arg in args)
        {
            int equals = arg.IndexOf('=');
            context.Parameters[(equals < 0 ? arg : arg.Substring(0, equals)).TrimStart('/', '-').ToLowerInvariant()] =
                equals < 0 ? "true" : arg.Substring(equals + 1);
        }
        if (context.Parameters.ContainsKey("centraladminurl"))
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\WSS")
                .SetValue("CentralAdministrationURL", context.Parameters["centraladminurl"]);
        SharePointCustomActions.SharePointCustomActions installer = new SharePointCustomActions.SharePointCustomActions();
        installer.Context = context;
        BinaryFormatter formatter = new BinaryFormatter();
        if (context.IsParameterTrue("uninstall"))
        {
            IDictionary kept;
            using (Stream file = File.OpenRead(StateFile))
                kept = (IDictionary)formatter.Deserialize(file);
            // .NET's Installer.Uninstall runs OnBeforeUninstall first; Mono's does not, so it is run here.
            typeof(Installer).GetMethod("OnBeforeUninstall", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { kept });
            installer.Uninstall(kept);
            File.Delete(StateFile);
            Console.WriteLine("Uninstalled");
            return;
        }
        Hashtable state = new Hashtable();
        try
        {
            installer.Install(state);
        }
        catch (InstallException e)
        {
            // installutil rolls a failed install back and keeps no state.
            installer.Rollback(state);
            Console.WriteLine("Install failed: " + e.Message);
            Environment.Exit(1);
        }
        try
        {
            installer.Commit(state);
        }
        catch (InstallException e)
        {
            // installutil keeps a committed install's state whatever Commit does, so it can be uninstalled.
            Console.WriteLine("Commit failed, the installation may not work: " + e.Message);
            Environment.ExitCode = 1;
        }
        using (Stream file = File.Create(StateFile))
            formatter.Serialize(file, state);
        foreach (string key in state.Keys.Cast<string>().Where(k => !k.StartsWith("_reserved")).OrderBy(k => k))
            Console.WriteLine("state " + key + " = " + state[key]);
    }
}
