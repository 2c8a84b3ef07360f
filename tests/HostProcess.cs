using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the console host in its own process, for a fresh start of the game.
/// </summary>
internal static class HostProcess
{
    /// <summary>
    /// A new prefs file holding the entries, each "key type value" (type i, f or s).
    /// </summary>
    public static string Prefs(params string[] entries)
    {
        string path = Path.Combine(Path.GetTempPath(), "clicker-" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(path, string.Concat(entries.Select(e => e.Replace(' ', '\t') + "\n")));
        return path;
    }

    /// <summary>
    /// Runs the host on the prefs file with the typed lines as input and returns what it printed.
    /// </summary>
    public static string Run(string prefs, params string[] lines)
    {
        var info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        info.Environment["CLICKER_PREFS"] = prefs;
        info.Environment["DOTNET_SYSTEM_GLOBALIZATION_INVARIANT"] = "1";
        using (Process host = Process.Start(info))
        {
            var output = host.StandardOutput.ReadToEndAsync();
            var errors = host.StandardError.ReadToEndAsync();
            try
            {
                host.StandardInput.Write(string.Join("\n", lines) + "\n");
                host.StandardInput.Close();
            }
            catch (IOException)
            {
                // the host quit before reading all of its input
            }
            if (!host.WaitForExit(60000))
            {
                host.Kill(true);
                throw new TimeoutException("the host did not finish within 60 s");
            }
            return output.Result + errors.Result;
        }
    }

    /// <summary>
    /// The text of the last printed label whose path ends with the name, e.g. "Main/lbl_Blocks".
    /// </summary>
    public static string Label(string output, string name)
    {
        string line = output.Split('\n').Last(l => l.Contains(name + ": "));
        return line.Substring(line.IndexOf(name + ": ") + name.Length + 2).TrimEnd('\r');
    }

    public static ulong Number(string output, string name)
    {
        return ulong.Parse(Label(output, name), NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The value the game saved under the key in the prefs file.
    /// </summary>
    public static string Saved(string prefs, string key)
    {
        return File.ReadAllLines(prefs).Last(l => l.StartsWith(key + "\t")).Split('\t')[2];
    }

    public static int Count(string output, string text)
    {
        return output.Split(text).Length - 1;
    }
}
