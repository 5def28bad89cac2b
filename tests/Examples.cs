using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the example programs in their own processes, as a user would.
static class Examples
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Insurance.sln")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        return dir;
    }

    // A copy of the example's folder, its config changed as given.
    public static string Copy(string example, Func<string, string> config = null)
    {
        string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(copy);
        foreach (string file in Directory.GetFiles(Path.Combine(Root, "examples", example, "bin", "Debug", "net48")))
            File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
        string configFile = Path.Combine(copy, example + ".exe.config");
        if (config != null)
            File.WriteAllText(configFile, config(File.ReadAllText(configFile)));
        return copy;
    }

    // Runs the example in the folder given (its own when none is) with the environment given;
    // returns what it printed, line by line.
    public static List<string> Run(string example, string arguments, string folder = null, Dictionary<string, string> environment = null)
    {
        folder = folder ?? Path.Combine(Root, "examples", example, "bin", "Debug", "net48");
        ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(folder, example + ".exe") + " " + arguments);
        start.WorkingDirectory = folder;
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        if (environment != null)
            foreach (KeyValuePair<string, string> variable in environment)
                start.EnvironmentVariables[variable.Key] = variable.Value;
        using (Process process = Process.Start(start))
        {
            List<string> lines = process.StandardOutput.ReadToEnd().Split('\n').Where(l => l.Length > 0).ToList();
            process.WaitForExit();
            return lines;
        }
    }
}
