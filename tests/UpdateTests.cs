using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using TORSALIO.Utilities;
using Xunit;

namespace UP2015.Tests
{
    public class UpdateTests
    {
        static readonly string Old = Trial.Product(Trial.Command + ",zh-tw", "1.0.0.0");

        // Lays out an install folder with the old product and a release of the given version.
        static Trial Installed(string product, string version, string released)
        {
            Trial trial = new Trial();
            File.Copy(product, Path.Combine(trial.Install, "Product.exe"));
            File.Copy(released, Path.Combine(trial.Release, "Product.exe"));
            // Publishes only Product.exe; tests that add files publish again, which replaces this
            // list.
            trial.Publish(version, "Product.exe");
            return trial;
        }

        // Starts the stand-ins and the updater: it must reach one step, go no further
        // and leave the install folder as it was.
        static void StopsAt(Trial trial, string command, Func<bool> reached, Func<bool> further)
        {
            string before = Trial.Snapshot(trial.Install);
            trial.StartStandIns(command);
            trial.StartUpdater();
            // Thirty seconds to reach the step, then three more in which the next step must not
            // show.
            Assert.True(Trial.Wait(reached, 30), trial.Service.Log + trial.Ftp.Log);
            Assert.False(Trial.Wait(further, 3));
            Assert.Equal(before, Trial.Snapshot(trial.Install));
        }

        [Fact]
        public void NewReleaseIsDownloadedAndInstalled()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Trial.Product(Trial.Command + ",zh-tw", "1.1.0.0")))
            {
                File.WriteAllText(Path.Combine(trial.Release, "ReadMe.txt"), "new in 1.1.0.0");
                trial.Publish("1.1.0.0", "Product.exe", "ReadMe.txt");
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                string product = Path.Combine(trial.Install, "Product.exe");
                string temp = Path.Combine(trial.Temp, "1tkd", Trial.Command);
                Assert.True(Trial.Wait(() => FileVersionInfo.GetVersionInfo(product).FileVersion == "1.1.0.0"
                    && File.Exists(Path.Combine(trial.Install, "ReadMe.txt"))
                    && Directory.Exists(temp) && Directory.GetFiles(temp).Length == 0, 60), trial.Service.Log + trial.Ftp.Log);
                // The updater is still running after the update; installing does not close it.
                Assert.False(trial.Updater.Exited(0));
            }
        }

        [Fact]
        public void FailedDownloadInstallsNothing()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Trial.Product(Trial.Command + ",zh-tw", "1.1.0.0")))
            {
                File.WriteAllText(Path.Combine(trial.Release, "ReadMe.txt"), "new in 1.1.0.0");
                trial.Publish("1.1.0.0", "Product.exe", "ReadMe.txt");
                string before = Trial.Snapshot(trial.Install);
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                Assert.True(Trial.Wait(() => trial.Service.Log.Contains("getUpdateFiles"), 30), trial.Service.Log);
                Thread.Sleep(1000); // the service has named both files; the download starts two seconds later
                // With Product.exe gone, only ReadMe.txt could still be downloaded. It never
                // appearing shows that a failed download installs no file at all.
                File.Delete(Path.Combine(trial.Release, "Product.exe"));
                Assert.False(Trial.Wait(() => File.Exists(Path.Combine(trial.Install, "ReadMe.txt")), 10));
                Assert.Equal(before, Trial.Snapshot(trial.Install));
            }
        }

        [Fact]
        public void FailedCheckOffersTheOkButton()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Old))
            {
                File.WriteAllText(Path.Combine(trial.Temp, "1tkd"), ""); // the temp folder cannot be made
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                // Even after the failed check, clicking OK must end the updater within 30 seconds.
                Assert.True(trial.ClickOk(), trial.Service.Log);
            }
        }

        [Fact]
        public void SameVersionStopsAfterTheVersionCheck()
        {
            using (Trial trial = Installed(Old, "1.0.0.0", Old))
                StopsAt(trial, Trial.Command, () => trial.Ftp.Log.Contains("1version.txt completed=1"), () => trial.Service.Log.Contains("getUpdateFiles"));
        }

        [Fact]
        public void EmptyDownloadListDownloadsNothing()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Old))
                StopsAt(trial, Trial.Command, () => trial.Service.Log.Contains("getUpdateFiles"), () => trial.Ftp.Log.Contains("Product.exe"));
        }

        [Fact]
        public void RefusedCommandStopsBeforeTheFtpServer()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Old))
                StopsAt(trial, "OTHERCOMMAND", () => trial.Service.Log.Contains("getUpdateConfig"), () => trial.Ftp.Log.Contains("logged in"));
        }

        [Fact]
        public void StoppedServiceStopsTheUpdate()
        {
            using (Trial trial = Installed(Old, "1.1.0.0", Old))
            {
                string before = Trial.Snapshot(trial.Install);
                trial.StartStandIns(Trial.Command);
                // The service is ended before the updater starts. The updater must neither reach
                // the FTP server nor exit.
                trial.Service.Dispose();
                trial.StartUpdater();
                Assert.False(Trial.Wait(() => trial.Ftp.Log.Contains("logged in"), 8));
                Assert.False(trial.Updater.Exited(0));
                Assert.Equal(before, Trial.Snapshot(trial.Install));
            }
        }

        [Fact]
        public void NoProductAsksNothing()
        {
            using (Trial trial = new Trial())
            {
                File.Copy(Old, Path.Combine(trial.Release, "Product.exe"));
                trial.Publish("1.1.0.0", "Product.exe");
                string before = Trial.Snapshot(trial.Install);
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                Assert.False(Trial.Wait(() => trial.Service.Log.Contains("http://"), 8));
                Assert.Equal(before, Trial.Snapshot(trial.Install));
            }
        }

        [Fact]
        public void SimplifiedChineseProductAsksTheChinaHost()
        {
            // The installed product's description says zh-cn, and the versions match, so the run
            // ends after the version file.
            using (Trial trial = Installed(Trial.Product(Trial.Command + ",zh-cn", "1.0.0.0"), "1.0.0.0", Old))
            {
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                Assert.True(Trial.Wait(() => trial.Ftp.Log.Contains("1version.txt completed=1"), 30), trial.Service.Log + trial.Ftp.Log);
                Assert.Contains("POST http://updates-cn.example/UpdateService/getUpdateConfig.aspx", trial.Service.Log);
                Assert.DoesNotContain("http://updates.example", trial.Service.Log);
            }
        }

        [Fact]
        public void UnusableProxyMarkerIsDroppedForTheDirectConnection()
        {
            using (Trial trial = Installed(Old, "1.0.0.0", Old))
            {
                string marker = Path.Combine(trial.Install, "1proxy.inf");
                // An empty marker file; it must already be gone once the service has logged the
                // config request.
                File.WriteAllText(marker, "");
                trial.StartStandIns(Trial.Command);
                trial.StartUpdater();
                Assert.True(Trial.Wait(() => trial.Service.Log.Contains("getUpdateConfig"), 30), trial.Service.Log);
                Assert.False(File.Exists(marker));
            }
        }

        [Fact]
        public void DataCryptorCarriesTheServiceMessages()
        {
            Dictionary<string, List<string>> lists = new Dictionary<string, List<string>>
            {
                { "ClientFilelist", new List<string> { "\\Product.exe:0123" } },
                { "ServerFilelist", new List<string> { "Product.exe", "ReadMe.txt" } }
            };
            byte[] key = DataCryptor.getSHA256("password");
            byte[] plain = DataCryptor.ObjectToBytes(lists);
            byte[] sealedData = DataCryptor.Encrypt(plain, key);
            // Encrypt puts the 16-byte IV in front, so the sealed bytes are longer than the plain
            // ones.
            Assert.NotEqual(plain, sealedData);
            Dictionary<string, List<string>> back = (Dictionary<string, List<string>>)DataCryptor.BytesToObject(DataCryptor.Decrypt(sealedData, key));
            // The dictionaries are compared by keys and list contents, so both lists must come
            // back through the binder.
            Assert.Equal(lists, back);
            // A fixed known digest that pins UTF-8 input and lowercase hex without dashes.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", DataCryptor.getMD5("abc"));
            // Version is not among MessageBinder's allowed types, so BindToType throws.
            Assert.Throws<SerializationException>(() => DataCryptor.BytesToObject(DataCryptor.ObjectToBytes(new Version(1, 1))));
        }
    }
}
