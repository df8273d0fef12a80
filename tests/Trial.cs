using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TORSALIO.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UP2015.Tests
{
    // One try of UP2015.exe as a user starts it, in a fresh install folder, with the stand-ins of
    // stubs/ serving a fresh release folder. Needs an X display and the hosts of .ci/run.
    class Trial : IDisposable
    {
        public const string Command = "UP2015TEST";
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Four levels above Bin, the folder that holds src and stubs; every build path is made
        /// from it.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", ".."));
        static readonly string Configuration = new DirectoryInfo(Bin).Parent.Name;

        /// <summary>
        /// A fresh GUID name for each Trial, so no run sees files of an earlier one.
        /// </summary>
        readonly string work = Path.Combine(Path.GetTempPath(), "up2015-" + Guid.NewGuid().ToString("N"));
        public readonly string Install, Release, Temp;
        public Running Service, Ftp, Updater;

        public Trial()
        {
            Install = Directory.CreateDirectory(Path.Combine(work, "install")).FullName;
            Release = Directory.CreateDirectory(Path.Combine(work, "release")).FullName;
            Temp = Directory.CreateDirectory(Path.Combine(work, "tmp")).FullName;
            string built = Path.Combine(Root, "src", "bin", Configuration, "net48");
            foreach (string file in Directory.GetFiles(built, "*.exe").Concat(Directory.GetFiles(built, "*.dll")))
                File.Copy(file, Path.Combine(Install, Path.GetFileName(file)));
        }

        // Builds stubs/Product once for each version resource; returns its Product.exe.
        public static string Product(string comments, string version)
        {
            string dir = Path.Combine(Bin, "products", comments.Replace(',', '_') + "_" + version);
            if (!File.Exists(Path.Combine(dir, "Product.exe")))
            {
                // The comma is escaped as %2C because MSBuild's -p switch would otherwise split
                // the value. The build gets two minutes, and its log is the failure message.
                using (Running build = new Running("dotnet", "build \"" + Path.Combine(Root, "stubs", "Product") + "\" -o \"" + dir
                    + "\" -p:Company=ZENDETRO -p:Description=" + comments.Replace(",", "%2C") + " -p:FileVersion=" + version, Root))
                    Assert.True(build.Exited(120000), build.Log);
            }
            return Path.Combine(dir, "Product.exe");
        }

        public void Publish(string version, params string[] files)
        {
            File.WriteAllText(Path.Combine(Release, "1version.txt"), version + "\n" + string.Join("\n", files) + "\n");
        }

        public void StartStandIns(string command)
        {
            // The service gets the command it accepts and the FTP address and account it hands
            // out. The FTP server serves the same release folder with that account.
            Service = new Running("mono", string.Join(" ", Path.Combine(Root, "stubs", "UpdateService", "bin", Configuration, "net48", "UpdateService.exe"),
                command, "ftp://127.0.0.1:2121", "up2015", "up2015pw", Release), Root);
            Ftp = new Running("/usr/bin/python3", string.Join(" ", Path.Combine(Root, "stubs", "ftp_server.py"), "2121", "up2015", "up2015pw", Release), Root);
            Assert.True(Wait(() => Service.Log.Contains("listening") && Ftp.Log.Contains("starting FTP server"), 20), Service.Log + Ftp.Log);
        }

        public void StartUpdater()
        {
            // TMPDIR moves the updater's temporary folder into this trial's Temp, where the tests
            // look. MONO_IOMAP=all lets Mono accept Windows-style paths.
            Updater = new Running("mono", "UP2015.exe", Install, "MONO_IOMAP=all", "TMPDIR=" + Temp);
        }

        /// <summary>
        /// Polls every 200 ms. done is checked before the deadline, so it runs at least once even
        /// for zero seconds.
        /// </summary>
        public static bool Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        public static string Snapshot(string dir)
        {
            return string.Join("\n", Directory.GetFiles(dir).OrderBy(f => f)
                .Select(f => Path.GetFileName(f) + ":" + DataCryptor.getMD5(Convert.ToBase64String(File.ReadAllBytes(f)))));
        }

        public static string Window()
        {
            using (Running search = new Running("xdotool", "search --name ^Updates$", Bin))
            {
                search.Exited(10000);
                return search.Log.Trim();
            }
        }

        // Clicks where the OK button shows until the program ends: a click before the button shows is lost.
        public bool ClickOk()
        {
            return Wait(() =>
            {
                // Clicks at 368,139 inside the first window found. Each round waits up to five
                // seconds for xdotool and one for the updater, for 30 seconds in all.
                using (Running click = new Running("xdotool", "search --name ^Updates$ mousemove --window %1 368 139 click 1", Install))
                    click.Exited(5000);
                return Updater.Exited(1000);
            }, 30);
        }

        public void Dispose()
        {
            foreach (Running running in new[] { Updater, Service, Ftp }.Where(r => r != null))
                running.Dispose();
            Directory.Delete(work, true);
        }
    }

    // A process started by a test, with its output kept; disposing ends it by its id.
    class Running : IDisposable
    {
        readonly Process process;
        readonly StringBuilder log = new StringBuilder();

        public Running(string file, string arguments, string folder, params string[] environment)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            foreach (string pair in environment)
                info.EnvironmentVariables[pair.Split('=')[0]] = pair.Substring(pair.IndexOf('=') + 1);
            process = Process.Start(info);
            // Lines arrive on other threads, so both handlers and Log lock the builder.
            process.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public bool Exited(int milliseconds)
        {
            if (!process.WaitForExit(milliseconds))
                return false;
            process.WaitForExit(); // without a timeout it also waits for the output to be read
            return true;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }
}
