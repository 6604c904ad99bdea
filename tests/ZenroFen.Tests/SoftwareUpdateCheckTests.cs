using System.IO;
using CommonControls;
using Xunit;

namespace ZenroFen.Tests
{
    public class SoftwareUpdateCheckTests
    {
        internal const string VersionsXml =
            "<Products>" +
            "<Product Name=\"55xxx\"><Package Name=\"MainApp\" Version=\"20240101\" URL=\"fw/55/main.bin\"/>" +
            "<Package Name=\"BackupApp\" Version=\"20240102\" URL=\"fw/55/backup.bin\"/>" +
            "<Package Name=\"FPGA\" Version=\"20240103\" URL=\"fw/55/fpga.bin\"/>" +
            "<Package Name=\"PPAS\" Version=\"9.1.0.0\" URL=\"setup/Setup.exe\"/></Product>" +
            "<Product Name=\"RTP4000\"><Package Name=\"MainApp\" Version=\"20240201\" URL=\"fw/rtp/main.bin\"/>" +
            "<Package Name=\"BackupApp\" Version=\"20240202\" URL=\"fw/rtp/backup.bin\"/>" +
            "<Package Name=\"FPGA\" Version=\"20240203\" URL=\"fw/rtp/fpga.bin\"/></Product>" +
            "</Products>";

        [Fact]
        public void ReadsTheVersionsAndPackagesThatTheServerOffers()
        {
            using (var server = new LocalServer())
            {
                File.WriteAllText(Path.Combine(server.Root, "versions.xml"), VersionsXml);
                Settings.Default.FirmwareChkURL = server.Url + "versions.xml";
                SoftwareUpdateCheck check = SoftwareUpdateCheck.GetInstance();

                Assert.True(check.CheckForConfigFile());
                Assert.True(check.CheckVersions());
                Assert.Equal("20240101", check.AvailViperMainAppVer);
                Assert.Equal("fw/55/fpga.bin", check.AvailViperFPGAUrl);
                Assert.Equal("20240202", check.AvailAnacondaBackupAppVer);
                Assert.Equal("9.1.0.0", check.AvailablePPASVer);
                Assert.Equal("setup/Setup.exe", check.AvailablePPASUrl);
            }
        }

        [Fact]
        public void ReportsFailureWhenNothingAnswers()
        {
            using (var server = new LocalServer())
            {
                Settings.Default.FirmwareChkURL = server.Url + "versions.xml";
            }
            Assert.False(SoftwareUpdateCheck.GetInstance().CheckForConfigFile());
        }
    }
}
