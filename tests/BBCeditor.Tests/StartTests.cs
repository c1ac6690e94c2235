using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace BBCeditor.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Starts the program as the README does, with a file on the command line, and finds its
        /// window by the title that names the opened file; then types into it and saves, so the
        /// file holds what was loaded plus the typed text.
        /// </summary>
        [Fact]
        public void ProgramOpensTheFileNamedOnTheCommandLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bbcstart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "start.bbc");
            File.WriteAllText(file, "[b]loaded[/b]\n");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BBCeditor.exe");
            File.Delete(Path.Combine(Path.GetDirectoryName(exe), "config.ini"));
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + file + "\"") { UseShellExecute = false });
            try
            {
                string window = "";
                for (int i = 0; i < 100 && window.Length == 0; i++)
                {
                    Thread.Sleep(300);
                    window = XDoTool("search --name \"BBCeditor .* - " + file + "$\"").Trim();
                }
                Assert.NotEqual("", window);
                string id = window.Split('\n')[0];
                XDoTool("mousemove --window " + id + " 100 200 click 1");
                XDoTool("key ctrl+End");
                XDoTool("type more");
                XDoTool("key ctrl+s");
                for (int i = 0; i < 50 && !File.ReadAllText(file).Contains("more"); i++) Thread.Sleep(200);
                Assert.Equal("[b]loaded[/b]\nmore", File.ReadAllText(file));
            }
            finally
            {
                if (!p.HasExited) p.Kill();
                Directory.Delete(dir, true);
            }
        }

        private static string XDoTool(string args)
        {
            Process x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = x.StandardOutput.ReadToEnd();
            x.WaitForExit();
            return output;
        }
    }
}
