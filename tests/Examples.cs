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

    // Runs the example from a copy of its folder whose config has the changes given (from its own
    // folder when there are none); returns what it printed, line by line.
    public static List<string> Run(string example, string arguments, Func<string, string> config = null)
    {
        string folder = Path.Combine(Root, "examples", example, "bin", "Debug", "net48");
        if (config != null)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(folder))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            string configFile = Path.Combine(copy, example + ".exe.config");
            File.WriteAllText(configFile, config(File.ReadAllText(configFile)));
            folder = copy;
        }
        ProcessStartInfo start = new ProcessStartInfo("mono", example + ".exe " + arguments);
        start.WorkingDirectory = folder;
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        using (Process process = Process.Start(start))
        {
            List<string> lines = process.StandardOutput.ReadToEnd().Split('\n').Where(l => l.Length > 0).ToList();
            process.WaitForExit();
            return lines;
        }
    }
}
