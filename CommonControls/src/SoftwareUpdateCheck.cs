/*
 * Tracks the firmware and PPAS package versions listed in a remote versions.xml manifest, through
 * one shared instance. CheckForConfigFile downloads the manifest into the user app-data folder and
 * checks that it has a 55xxx MainApp entry. CheckVersions then reads the version and URL
 * attributes for both products from that local copy. DownLoadFirmwareImages and DownLoadPPAS fetch
 * each package relative to the manifest's remote folder, into local paths kept under app data.
 * Every public method takes the same static lock, so calls run one at a time, and the download
 * methods need the URL properties that CheckVersions fills in.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace CommonControls
{
    internal class SoftwareUpdateCheck
    {
        /// <summary>
        /// Shared by GetInstance and every work method, so callers are serialized, including while
        /// DownLoadPPAS blocks waiting for its asynchronous download.
        /// </summary>
        private static readonly Object m_lock = new Object();
        /// <summary>
        /// Created eagerly when the type initializes; GetInstance only hands back this one object.
        /// </summary>
        static private SoftwareUpdateCheck m_Instance = new SoftwareUpdateCheck();

        /// <summary>
        /// Viper matches the properties filled from product 55xxx and Anaconda those filled from
        /// RTP4000.
        /// </summary>
        public enum SensorType { Viper, Anaconda };

        /// <summary>
        /// Starts unsignaled; client_DownloadFileCompleted sets it, and being auto-reset, each
        /// WaitOne in DownLoadPPAS consumes exactly one completion.
        /// </summary>
        private System.Threading.AutoResetEvent m_DownloadPPASCompleted = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Ver and Url come from the RTP4000 packages in CheckVersions; each LocalPath is set by
        /// DownLoadFirmwareImages only after its file downloads.
        /// </summary>
        public string AvailAnacondaFPGAVer { get; set; }
        public string AvailAnacondaFPGAUrl { get; set; }
        public string AvailAnacondaFPGALocalPath { get; set; }
        public string AvailAnacondaMainAppVer { get; set; }
        public string AvailAnacondaMainAppUrl { get; set; }
        public string AvailAnacondaMainAppLocalPath { get; set; }
        public string AvailAnacondaBackupAppVer { get; set; }
        public string AvailAnacondaBackupAppUrl { get; set; }
        public string AvailAnacondaBackupAppLocalPath { get; set; }

        /// <summary>
        /// Same pattern as the Anaconda group, but read from the 55xxx product.
        /// </summary>
        public string AvailViperFPGAVer { get; set; }
        public string AvailViperFPGAUrl { get; set; }
        public string AvailViperFPGALocalPath { get; set; }
        public string AvailViperMainAppVer { get; set; }
        public string AvailViperMainAppUrl { get; set; }
        public string AvailViperMainAppLocalPath { get; set; }
        public string AvailViperBackupAppVer { get; set; }
        public string AvailViperBackupAppUrl { get; set; }
        public string AvailViperBackupAppLocalPath { get; set; }

        /// <summary>
        /// Read from the 55xxx PPAS package; LocalPath is set by DownLoadPPAS, which also saves it
        /// to settings.
        /// </summary>
        public string AvailablePPASVer { get; set; }
        public string AvailablePPASUrl { get; set; }
        public string AvailablePPASLocalPath { get; set; }

        public static SoftwareUpdateCheck GetInstance()
        {
            lock (m_lock)
            {
                return m_Instance;
            }
        }

        private SoftwareUpdateCheck()
        {
        }

        /// <summary>
        /// Parses the local versions.xml left by CheckForConfigFile and returns true; it has no
        /// catch, so a missing file, a missing Package node or a missing attribute throws instead,
        /// leaving the properties assigned before the failing one already updated.
        /// </summary>
        public virtual bool CheckVersions()
        {
            lock (m_lock)
            {
                string fileName = Path.Combine(Application.UserAppDataPath, "versions.xml");
                XmlDocument xDoc = new XmlDocument();
                // Without a resolver, the document loads without fetching external DTDs or
                // entities.
                xDoc.XmlResolver = null;
                string xml = File.ReadAllText(fileName);

                xDoc.LoadXml(xml);

                // Matches the first Package with this name under any Product named 55xxx, at any
                // depth.
                XmlNode mainApp = xDoc.SelectSingleNode("//Product[@Name = '55xxx']/Package[@Name='MainApp']");
                AvailViperMainAppVer = mainApp.Attributes["Version"].Value;
                AvailViperMainAppUrl = mainApp.Attributes["URL"].Value;

                XmlNode backupApp = xDoc.SelectSingleNode("//Product[@Name = '55xxx']/Package[@Name='BackupApp']");
                AvailViperBackupAppVer = backupApp.Attributes["Version"].Value;
                AvailViperBackupAppUrl = backupApp.Attributes["URL"].Value;

                XmlNode fpga = xDoc.SelectSingleNode("//Product[@Name = '55xxx']/Package[@Name='FPGA']");
                AvailViperFPGAVer = fpga.Attributes["Version"].Value;
                AvailViperFPGAUrl = fpga.Attributes["URL"].Value;

                mainApp = xDoc.SelectSingleNode("//Product[@Name = 'RTP4000']/Package[@Name='MainApp']");
                AvailAnacondaMainAppVer = mainApp.Attributes["Version"].Value;
                AvailAnacondaMainAppUrl = mainApp.Attributes["URL"].Value;

                backupApp = xDoc.SelectSingleNode("//Product[@Name = 'RTP4000']/Package[@Name='BackupApp']");
                AvailAnacondaBackupAppVer = backupApp.Attributes["Version"].Value;
                AvailAnacondaBackupAppUrl = backupApp.Attributes["URL"].Value;

                fpga = xDoc.SelectSingleNode("//Product[@Name = 'RTP4000']/Package[@Name='FPGA']");
                AvailAnacondaFPGAVer = fpga.Attributes["Version"].Value;
                AvailAnacondaFPGAUrl = fpga.Attributes["URL"].Value;

                XmlNode ppasNode = xDoc.SelectSingleNode("//Product[@Name = '55xxx']/Package[@Name='PPAS']");
                AvailablePPASVer = ppasNode.Attributes["Version"].Value;
                AvailablePPASUrl = ppasNode.Attributes["URL"].Value;
			}
            return true;
        }

		/// <summary>
		/// Overwrites versions.xml with the file at FirmwareChkURL and reports whether it parses
		/// and has the 55xxx MainApp package. On any failure, a parse error included, the local
		/// copy is deleted, so a later CheckVersions throws rather than reading stale data.
		/// </summary>
		public virtual bool CheckForConfigFile()
		{
			lock (m_lock)
			{
				WebClient wc = new WebClient();
				string remoteUrl = Settings.Default.FirmwareChkURL;
				string fileName = Path.Combine(Application.UserAppDataPath, "versions.xml");

				try
				{
					wc.DownloadFile(remoteUrl, fileName);
					string xml = File.ReadAllText(fileName);
					XmlDocument xDoc = new XmlDocument();
					xDoc.XmlResolver = null;
					xDoc.LoadXml(xml);
					XmlNode mainApp = xDoc.SelectSingleNode("//Product[@Name = '55xxx']/Package[@Name='MainApp']");
					// Only this one node is checked here; the other packages are first needed in
					// CheckVersions.
					bool retVal = (mainApp != null);
					return retVal;
				}
				catch (Exception e)
				{
					try
					{
						File.Delete(fileName);
					}
					catch (Exception e1) { }
					return false;
				}
			}
		}

        /// <summary>
        /// Downloads the PPAS package to localPath, or to the path derived from AvailablePPASUrl,
        /// and returns false on any exception, on a rejected path, or on a download error. The
        /// remote folder is FirmwareChkURL cut at its last slash; for example, "a/b/versions.xml"
        /// gives "a/b/". A URL with no slash makes Remove(-1) throw, which is caught as false.
        /// </summary>
        public virtual bool DownLoadPPAS(string localPath = null, DownloadProgressChangedEventHandler progressChanged = null)
        {
            lock (m_lock)
            {
                try
                {
                    m_DownloadPPASError = null;
                    WebClient wc = new WebClient();
					string remoteUrl = Settings.Default.FirmwareChkURL;
					int lastSlash = remoteUrl.LastIndexOf("/");
                    string remoteFolder = remoteUrl.Remove(lastSlash) + "/";
                    if (localPath == null)
                    {
                        // Null means the URL resolved outside the app-data folder, so nothing is
                        // downloaded.
                        localPath = GetLocalPackagePath(AvailablePPASUrl);
                        if (localPath == null)
                        {
                            return false;
                        }
                    }
                    string localDir = Path.GetDirectoryName(localPath);
                    if (!Directory.Exists(localDir))
                    {
                        Directory.CreateDirectory(localDir);
                    }

                    string remotePath = remoteFolder + AvailablePPASUrl;
                    if (progressChanged != null)
                        wc.DownloadProgressChanged += progressChanged;
                    wc.DownloadFileCompleted += client_DownloadFileCompleted;
                    // The download is asynchronous, but the wait below makes this method
                    // synchronous while still allowing progress callbacks.
                    wc.DownloadFileAsync(new Uri(remotePath), localPath);

                    m_DownloadPPASCompleted.WaitOne();
                    // Filled in by the completion handler just before it signals the event.
                    if (m_DownloadPPASError != null)
                    {
                        return false;
                    }

                    AvailablePPASLocalPath = localPath;

                    // Persisting the path and version lets them be read from settings after this
                    // call.
                    Settings.Default.PPASUpdPath = localPath;
                    Settings.Default.PPASUpdVers = AvailablePPASVer;
                    Settings.Default.Save();
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Resolves a manifest-relative URL under UserAppDataPath and returns null when the
        /// normalized result escapes that folder. With base D:\Data\App, "pkg/fw.bin" gives
        /// D:\Data\App\pkg\fw.bin, while "../fw.bin" gives D:\Data\fw.bin and is rejected. A null
        /// packageUrl makes Path.Combine throw.
        /// </summary>
        private static string GetLocalPackagePath(string packageUrl)
        {
            string baseDir = Path.GetFullPath(Application.UserAppDataPath);
            string fullPath = Path.GetFullPath(new Uri(Path.Combine(baseDir, packageUrl)).LocalPath);
            // The trailing separator keeps a sibling folder such as D:\Data\AppOther from passing
            // the prefix test.
            string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        private Exception m_DownloadPPASError;
        /// <summary>
        /// Stores the error first (null on success) and signals second, so the waiting thread
        /// always sees this download's outcome.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            m_DownloadPPASError = e.Error;
            m_DownloadPPASCompleted.Set();
        }

        /// <summary>
        /// Resolves all six local paths before downloading anything and returns false if any one is
        /// rejected. It then downloads the files one after another; the first failure stops the
        /// rest, while LocalPath properties for files already fetched stay set. Errors in resolving
        /// paths or creating directories are not caught and propagate.
        /// </summary>
        public virtual bool DownLoadFirmwareImages()
        {
            lock (m_lock)
            {
                WebClient wc = new WebClient();
				string remoteUrl = Settings.Default.FirmwareChkURL;
				int lastSlash = remoteUrl.LastIndexOf("/");
                remoteUrl = remoteUrl.Remove(lastSlash);
                remoteUrl += "/";

                string ViperMainAppPath = GetLocalPackagePath(AvailViperMainAppUrl);
                string ViperBackupAppPath = GetLocalPackagePath(AvailViperBackupAppUrl);
                string ViperFPGAPath = GetLocalPackagePath(AvailViperFPGAUrl);
                
                string AnacondaMainAppPath = GetLocalPackagePath(AvailAnacondaMainAppUrl);
                string AnacondaBackupAppPath = GetLocalPackagePath(AvailAnacondaBackupAppUrl);
                string AnacondaFPGAPath = GetLocalPackagePath(AvailAnacondaFPGAUrl);

                if (ViperMainAppPath == null || ViperBackupAppPath == null || ViperFPGAPath == null ||
                    AnacondaMainAppPath == null || AnacondaBackupAppPath == null || AnacondaFPGAPath == null)
                {
                    try
                    {
                        wc.Dispose();
                    }
                    catch { }
                    return false;
                }
                
                // Only the folders of the two MainApp paths are created; the backup and FPGA paths
                // get no directory creation of their own.
                string ViperDir = Path.GetDirectoryName(ViperMainAppPath);
                string AnacondaDir = Path.GetDirectoryName(AnacondaMainAppPath);
                
                if (!Directory.Exists(ViperDir))
                {
                    Directory.CreateDirectory(ViperDir);
                }

                if (!Directory.Exists(AnacondaDir))
                {
                    Directory.CreateDirectory(AnacondaDir);
                }

                try
                {
                    #region Viper
                    // Plain string concatenation, so the manifest URLs are treated as relative to
                    // the folder that ends in the slash added above.
                    string remoteFile = remoteUrl + AvailViperMainAppUrl;
                    wc.DownloadFile(remoteFile, ViperMainAppPath);
                    AvailViperMainAppLocalPath = ViperMainAppPath;

                    remoteFile = remoteUrl + AvailViperBackupAppUrl;
                    wc.DownloadFile(remoteFile, ViperBackupAppPath);
                    AvailViperBackupAppLocalPath = ViperBackupAppPath;

                    remoteFile = remoteUrl + AvailViperFPGAUrl;
                    wc.DownloadFile(remoteFile, ViperFPGAPath);
                    AvailViperFPGALocalPath = ViperFPGAPath;
                    #endregion

                    #region Anaconda
                    remoteFile = remoteUrl + AvailAnacondaMainAppUrl;
                    wc.DownloadFile(remoteFile, AnacondaMainAppPath);
                    AvailAnacondaMainAppLocalPath = AnacondaMainAppPath;

                    remoteFile = remoteUrl + AvailAnacondaBackupAppUrl;
                    wc.DownloadFile(remoteFile, AnacondaBackupAppPath);
                    AvailAnacondaBackupAppLocalPath = AnacondaBackupAppPath;

                    remoteFile = remoteUrl + AvailAnacondaFPGAUrl;
                    wc.DownloadFile(remoteFile, AnacondaFPGAPath);
                    AvailAnacondaFPGALocalPath = AnacondaFPGAPath;
                    #endregion
                }
                catch
                {
                    try
                    {
                        wc.Dispose();
                    }
                    catch { }
                    return false;
                }

                // The client is disposed on every exit path; any exception from Dispose is
                // ignored.
                try
                {
                    wc.Dispose();
                }
                catch { }
                return true;
            }
        }
    }
}
