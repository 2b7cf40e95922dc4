/*
 * Runs all six collectors through CollectorManager on a work thread and checks both the operation
 * log lines and the archive's entries. The static constructor builds a registry, event logs and
 * files under a fresh temp folder. One test installs IIS and expects every part to succeed in
 * registration order. The other removes the IIS key and expects its NotFound message as a plain
 * log line and an NLog record, with no message box, while the other collectors still run. Both
 * tests share Root and its registry, so each test sets or deletes the IIS key itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Ionic.Zip;
using Melnotro.DxpAppServer.StatusReport.Classes;
using Melnotro.DxpAppServer.StatusReport.Collectors;
using Microsoft.Win32;
using NLog;
using Xunit;

namespace Melnotro.DxpAppServer.StatusReport.Tests
{
    public class CollectorManagerTests
    {
        private const string IisKey = @"SOFTWARE\Microsoft\InetStp";

        /// <summary>
        /// A new GUID per run keeps registry, event log and file fixtures from earlier runs out of
        /// this one.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "StatusReportTests-" + Guid.NewGuid());

        static CollectorManagerTests()
        {
            // Mono reads both on first use: the registry and event logs are this test's own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Root, "eventlog"));
            Directory.CreateDirectory(Path.Combine(Root, "iis", "config"));
            File.WriteAllText(Path.Combine(Root, "iis", "config", "applicationHost.config"), "<configuration />");
            Directory.CreateDirectory(Path.Combine(Root, "vault", "sub"));
            File.WriteAllText(Path.Combine(Root, "vault", "server.log"), "started");
            File.WriteAllText(Path.Combine(Root, "vault", "sub", "server.ini"), "[db]");
            File.WriteAllText(Path.Combine(Root, "vault", "readme.txt"), "not collected");
            // Vault reads InstallPath from this key; server.log and sub/server.ini match its *.log
            // and *.ini patterns, while readme.txt matches neither.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Melnotro\DxpAppServer").SetValue("InstallPath", Path.Combine(Root, "vault"));
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full").SetValue("Release", 528040);
            EventLog.CreateEventSource("StatusReportTests", "Application");
            // A source in System makes that log exist, so EventLogViewer finds both logs and
            // throws no NotFound that would add a line to the expected list.
            EventLog.CreateEventSource("StatusReportTestsSystem", "System");
            EventLog.WriteEntry("StatusReportTests", "disk is full", EventLogEntryType.Warning);
        }

        [Fact]
        public void ZipHoldsEveryPartAndMessagesComeInOrder()
        {
            RegistryKey iis = Registry.LocalMachine.CreateSubKey(IisKey);
            iis.SetValue("InstallPath", Path.Combine(Root, "iis"));
            iis.SetValue("MajorVersion", 10);
            string zipPath = Path.Combine(Root, "all.zip");

            List<string> lines = Run(zipPath);

            // Each collecting line is followed directly by the next, so no collector reported an
            // exception message.
            Assert.Equal(
                new[]
                {
                    "- Collecting IIS information... True", "- Collecting Vault information... True",
                    "- Collecting data providers... True", "- Collecting .NET Framework information... True",
                    "- Collecting event logs... True", "- Collecting Windows information... True",
                    "- Packing... True", "- Status: Collected False"
                },
                lines);
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                Assert.Contains("MajorVersion = 10", Text(zip, "IIS/IIS.txt"));
                Assert.Equal("<configuration />", Text(zip, "IIS/applicationHost.config"));
                Assert.Equal("started", Text(zip, "Vault/server.log"));
                // Vault keeps the path below the install folder, so Root/vault/sub/server.ini is
                // stored as Vault/sub/server.ini.
                Assert.Equal("[db]", Text(zip, "Vault/sub/server.ini"));
                Assert.Null(zip["Vault/readme.txt"]);
                Assert.Contains("System.Data.SqlClient", Text(zip, "DataProviders.txt"));
                // WriteKeyTree writes a key's full name and then its values, so the v4\Full name
                // line is directly followed by its Release value.
                Assert.Contains(@"NDP\v4\Full" + Environment.NewLine + "Release = 528040", Text(zip, "Framework.txt"), StringComparison.OrdinalIgnoreCase);
                Assert.Matches("Warning\tStatusReportTests\tdisk is full", Text(zip, "EventLog/Application.txt"));
                Assert.NotNull(zip["EventLog/System.txt"]);
                Assert.Contains("Machine = " + Environment.MachineName, Text(zip, "Windows.txt"));
            }
        }

        [Fact]
        public void MissingPartIsLoggedWithoutMessageBoxAndTheRestRuns()
        {
            // The second argument avoids an exception when the key is already absent, since test
            // order is not fixed and the other test creates the key.
            Registry.LocalMachine.DeleteSubKeyTree(IisKey, false);
            string nlogFile = Utils.AppLocation("StatusReport.log");
            File.Delete(nlogFile);
            // NotFound exceptions still reach the NLog file through Utils.ShowExceptionAndSaveLog;
            // only the message box is suppressed.
            Utils.ConfigureNlog();

            List<string> lines = Run(Path.Combine(Root, "missing.zip"));

            // lines[0] is the IIS collecting line; the exception message follows with NeedOK
            // false.
            Assert.Equal("IIS is not installed False", lines[1]);
            Assert.Equal("- Collecting Vault information... True", lines[2]);
            Assert.Equal("- Status: Collected False", lines[lines.Count - 1]);
            LogManager.Flush();
            // FileShare.ReadWrite lets the file be read while NLog may still hold it open.
            using (StreamReader log = new StreamReader(new FileStream(nlogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("IIS is not installed", log.ReadToEnd());
            }
        }

        private static List<string> Run(string zipPath)
        {
            List<string> lines = new List<string>();
            CollectorManager manager = new CollectorManager { FileName = zipPath };
            // Message and NeedOK are joined with a space, giving the "... True" and "... False"
            // strings the tests compare.
            manager.OnProcess += (sender, e) => lines.Add(e.Message + " " + e.NeedOK);
            manager.RegisterCollector(new IISInfo());
            manager.RegisterCollector(new Vault());
            manager.RegisterCollector(new DataPrivider());
            manager.RegisterCollector(new FrameworkInfo());
            manager.RegisterCollector(new EventLogViewer());
            manager.RegisterCollector(new WindowsCollector());
            // PerformOperation runs on its own thread, as in the program, so Join can bound a
            // hang.
            Thread worker = new Thread(manager.PerformOperation);
            worker.Start();

            // A message box would hold the work thread.
            Assert.True(worker.Join(TimeSpan.FromSeconds(60)));
            return lines;
        }

        private static string Text(ZipFile zip, string name)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // A missing entry makes zip[name] null, so this throws instead of returning text.
                zip[name].Extract(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
