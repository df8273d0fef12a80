/*
 * Updates an installed application that sits in the same folder as this updater. On load it picks
 * the target executable and reads a command string, language and company from its version
 * resource, then backgroundWorker1 runs the check chain in QUAVIDEX_Check_File. That chain
 * confirms the target exists and the server is reachable, fetches FTP credentials from the config
 * service, compares versions with a server file, and asks a second service which files differ by
 * hash. When files are needed, the running target is killed and QUAVIDEX_BgWorker downloads each
 * listed file into a hidden temp folder, copies it into the install folder and clears the temp
 * files. State flows through fields: statics set in Load, ftp_* set before CheckNewOld runs, and
 * lsFtpFiles filled by CheckNewOld before getDownloadList reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Globalization;
using TORSALIO.Utilities;
using System.Runtime.InteropServices;
using TaskbarHide;




namespace UP2015
{
    public partial class FrmUpgrade : Form
    {

        public FrmUpgrade()
        {
            // With this off, WinForms does not throw when a control is touched from a worker
            // thread; most UI updates below still go through Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Must run before QUAVIDEX_Design, which assigns images to buttons that
            // InitializeComponent creates.
            InitializeComponent();
            QUAVIDEX_Design();

            // The download worker is built here rather than in the designer. WorkerReportsProgress
            // must be true because its DoWork calls ReportProgress, which throws
            // InvalidOperationException otherwise.
            QUAVIDEX_BgWorker = new BackgroundWorker();
            QUAVIDEX_BgWorker.DoWork += new DoWorkEventHandler(QUAVIDEX_BgWorker_DoWork);
            QUAVIDEX_BgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(QUAVIDEX_BgWorker_RunWorkerCompleted);
            QUAVIDEX_BgWorker.WorkerReportsProgress = true;
            QUAVIDEX_BgWorker.WorkerSupportsCancellation = true;
        }


        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press as a press on the
        /// title bar, which lets the borderless form be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Both imports are used only by panel1_MouseDown for dragging the window.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Replaced in Content with the chosen language, and only read there.
        /// </summary>
        private CultureInfo CI = new CultureInfo(CultureInfo.CurrentCulture.Name);

        /// <summary>
        /// Filled in FrmUpgrade_Load. The field initializers on the next lines run at construction,
        /// while these are still empty, so Load recomputes the paths that depend on them.
        /// </summary>
        private static string SeriesVersion = ""; 
        private static string SeriesFullName = ""; 
        private static string ProcessName = "";
        private static string sStr_Cmd = ""; 
        private static string Company = ""; 

        private string appstuppath = Application.StartupPath;
        /// <summary>
        /// Still only the startup folder at construction. Load rebuilds it once SeriesFullName is
        /// known, and QUAVIDEX_Check_IsSoftware tests this path.
        /// </summary>
        private string sFileExePath = Application.StartupPath + "\\" + SeriesFullName;

        /// <summary>
        /// Null until QUAVIDEX_ftp_Info succeeds. CheckNewOld and QUAVIDEX_DownloadFile depend on
        /// them, so that call must come first.
        /// </summary>
        private string ftp_server;
        private string ftp_Username;
        private string ftp_Password;
        /// <summary>
        /// A subfolder of the system temp path, named by the command string and ending with a
        /// separator. Load reassigns it after sStr_Cmd is read.
        /// </summary>
        private string ftp_tempDirectory = Path.GetTempPath() + "1tkd\\" + sStr_Cmd + "\\"; 
        /// <summary>
        /// Hashed with DataCryptor.getSHA256 and used as the key when GetResponse and
        /// getDownloadList encrypt requests and decrypt replies.
        /// </summary>
        private string EncodePwd = "ENCODE_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// QUAVIDEX_ftp_Info appends sStr_Cmd to this list, which is then sent as the request body.
        /// </summary>
        private List<string> lscommand = new List<string>();
        /// <summary>
        /// Kept between calls. GetResponse returns whatever it last held when a WebException is
        /// swallowed, which is null on the first call.
        /// </summary>
        private List<string> lsResponse;
        /// <summary>
        /// Entries take the form "relative path:hash", built by Get_Files.
        /// </summary>
        private List<string> OldFilelist = new List<string>();
        /// <summary>
        /// Relative file paths returned by the update-files service. Both the download loop and the
        /// copy loop walk it.
        /// </summary>
        private List<string> DownloadList = new List<string>();
        /// <summary>
        /// Lines after the first one in the server's version file, filled by CheckNewOld and sent
        /// to the server as ServerFilelist.
        /// </summary>
        private List<string> lsFtpFiles = new List<string>();
        private List<string> lsReceived = new List<string>();
        private BackgroundWorker QUAVIDEX_BgWorker;
        /// <summary>
        /// Holds the bytes of the file most recently downloaded and is reset at the start of each
        /// download.
        /// </summary>
        private byte[] downloadedData;
        /// <summary>
        /// These defaults match the default branch of Content, and Content overwrites them when a
        /// company case picks a language. sCheckDomain is probed by ClsPublic.CheckInternet before
        /// every server call.
        /// </summary>
        private string strwebaddress = "http://updates.example/UpdateService/getUpdateConfig.aspx";
        private string url_getUpdateFiles = "http://updates.example/UpdateService/getUpdateFiles.aspx";
        private string sCheckDomain = "http://updates.example";
        /// <summary>
        /// These default status texts are replaced by Content for the chosen language.
        /// </summary>
        private string sSoftware_Check = "檢查軟體更新.......";
        private string sSoftware_Upgrade = "軟體更新成功！";
        private string sSoftware_NoUpdates = "你的軟體是最新的！";
        private string sSoftware_Downloading = "檔案下載中…";
        private string sSoftware_Inprogress = "更新正在進行中";
        private string sPercentageDone = "%";
        private string sNoSoftare = "你的軟體是最新版本!";
        private string sUnknownError = "無法連線到伺服器，請重新執行！";

        private void FrmUpgrade_Load(object sender, EventArgs e)
        {

            DeskTop.Show();
            Taskbar.Show();

            // Keeps the borderless updater window above other windows.
            this.TopMost = true;
            this.WindowState = FormWindowState.Normal;

            // Picks the target as the first .exe, in the order GetFiles returns them, that is not
            // this updater and whose upper-cased name does not contain any of the listed words.
            // For example, in a folder holding this updater and App.exe, SeriesFullName becomes
            // "App.exe" and ProcessName "App". If nothing qualifies, both stay empty, so
            // getStr_Cmd fails to read ".exe" and returns "".
            string[] sFiles = Directory.GetFiles(Application.StartupPath, "*.exe");

            for (int iCount = 0; iCount < sFiles.Count(); iCount++)
            {
                string FileName = Path.GetFileName(sFiles[iCount]);

                if (FileName == AppDomain.CurrentDomain.FriendlyName || FileName.ToUpper().Contains("SAMPLE") 
                    || FileName.ToUpper().Contains("VSHOST.EXE") || FileName.ToUpper().Contains("RELEASEME")
                    || FileName.ToUpper().Contains("UPDATE") || FileName.ToUpper().Contains("STARTUP"))
                    continue;

                else
                {
                    SeriesFullName = FileName;
                    ProcessName = Path.GetFileNameWithoutExtension(SeriesFullName);
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(sFiles[iCount]);
                    SeriesVersion = fvi.FileVersion.ToString();
                    break;

                }

            }

            // Must run before the next two lines, because the temp path includes sStr_Cmd. It may
            // also call Content, which changes the texts, the URLs and the background image.
            sStr_Cmd = getStr_Cmd(ProcessName);
            ftp_tempDirectory = Path.GetTempPath() + "1tkd\\" + sStr_Cmd + "\\";
            sFileExePath = Application.StartupPath + "\\" + SeriesFullName;
            // An empty command string means no target was found or its version info could not be
            // read. The form then shows a warning and turns Cancel into an OK button without
            // starting any worker.
            if (sStr_Cmd == "")
            {
                pictureBox1.Image = Properties.Resources.Warning;
                lblStaus.Text = sNoSoftare;
                progressBar1.Visible = false;
                btnUpgrade.Visible = false;
                btnCancel.Image = Properties.Resources._02_bt_OK;
            }
            else
            {
                // Every button and the progress bar stay hidden while the check runs off the UI
                // thread.
                QUAVIDEX_HideControls();
                backgroundWorker1.RunWorkerAsync();
            }
            
        }

        

        /// <summary>
        /// Reads the target's version-resource Comments as "command,language". For example,
        /// "ABC,zh-cn" returns "ABC" and sets the language to zh-cn. Without a comma the language
        /// stays empty, so each company's default branch applies. Any exception while reading
        /// returns "". The upper-cased CompanyName then selects the texts, through Content, and the
        /// background image. An unmatched company leaves the defaults in place.
        /// </summary>
        private string getStr_Cmd(string SeriesName)
        {
            string sStrCmd = ""; 
            string languange = ""; 

            try
            {
                FileVersionInfo FI = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, SeriesName + ".exe"));
                string[] strcomments = FI.Comments.Split(',');
                sStrCmd = strcomments[0];
                if (strcomments.Count() > 1)
                    languange = strcomments[1];
                Company = FI.CompanyName;
            }
            catch (Exception )
            {
                return "";
            }
            switch (Company.ToUpper())
            {

                case "ZENDETRO":

                    switch (languange)
                    {
                        case "zh-tw":
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_ZENDETRO_TW_BG;
                            break;
                        case "zh-cn":
                            Content("zh-cn");
                            BackgroundImage = Properties.Resources._01_ZENDETRO_CN_BG;
                            break;
                        default:
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_ZENDETRO_TW_BG;
                            break;
                    }

                    break;

                case "SHO":

                    // This case handles only zh-cn. Any other language leaves the default texts
                    // and background unchanged.
                    switch (languange)
                    {
                        case "zh-cn":
                            Content("zh-cn");
                            BackgroundImage = Properties.Resources.SHOUpdate_BG;
                            break;
                    }
                    break;  

                
                case "CALRONEX":

                    switch (languange)
                    {
                        case "zh-tw":
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_CALRONEX_1L_LaborC_BG;
                            break;
                        case "zh-cn":
                            Content("zh-cn");
                            BackgroundImage = Properties.Resources.BG_Update_CALRONEX;//zh-cn
                            break;
                        default:
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_CALRONEX_1L_LaborC_BG;
                            break;
                    }

                    break;
                case "ITM":
                    Content("zh-tw");
                    BackgroundImage = Properties.Resources._01_ITM_BG;
                    break;

                case "SYDEDEX":

                    switch (languange)
                    {
                        case "zh-tw":
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_SYDEDEX_1C_TW_BG;
                            break;
                        case "zh-cn":
                            Content("zh-cn");
                            BackgroundImage = Properties.Resources._01_SYDEDEX_1C_CN_BG;
                            break;
                        default:
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_SYDEDEX_1C_TW_BG;
                            break;
                    }

                    break;
                case "DALVIREN":

                    Content("zh-tw");
                    BackgroundImage = Properties.Resources._01_DALVIREN_1C_TW_BG;
                    break;
                case "GLAD":

                    switch (languange)
                    {
                        case "zh-tw":
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_GLAD_1L_TW_BG;
                            break;
                        case "zh-cn":
                            Content("zh-cn");
                            BackgroundImage = Properties.Resources._01_GLAD_1L_CN_BG;
                            break;
                        default:
                            Content("zh-tw");
                            BackgroundImage = Properties.Resources._01_GLAD_1L_TW_BG;
                            break;
                    }

                    break;


            }

            return sStrCmd;
        }

        /// <summary>
        /// Switches on the lower-cased IETF tag of the new culture. "zh-CN" becomes "zh-cn" and
        /// selects the mainland domain, endpoints and simplified texts. "en" selects English, and
        /// every other tag, including zh-tw, falls to the traditional-Chinese defaults.
        /// </summary>
        private void Content(string language)
        {
            CI = new CultureInfo(language);

            switch (CI.IetfLanguageTag.ToLower())
            {
                case "zh-cn":
                    sCheckDomain = "http://updates-cn.example";
                    sSoftware_Check = "检查软件更新.......";
                    sSoftware_Upgrade = "软件更新成功！";
                    sSoftware_NoUpdates = "你的软件是最新的！";
                    sSoftware_Downloading = "更新文件下载中…";
                    sSoftware_Inprogress = "更新正在进行中";
                    sPercentageDone = "%";
                    sNoSoftare = "你的软件是最新版本!";
                    sUnknownError = "无法连接到服务器，请重新执行！";
                    strwebaddress = "http://updates-cn.example/UpdateService/getUpdateConfig.aspx";
                    url_getUpdateFiles = "http://updates-cn.example/UpdateService/getUpdateFiles.aspx";
                    break;
     
                case "en":
                    sCheckDomain = "http://updates.example";
                    sSoftware_Check = "Checking software updates.......";
                    sSoftware_Upgrade = "Software upgrade successfully!";
                    sSoftware_NoUpdates = "Your software is up to date!";
                    sSoftware_Downloading = "downloading files.....";
                    sSoftware_Inprogress = "Update in progress";
                    sPercentageDone = "%";
                    sNoSoftare = "There is no software available for updates!";
                    sUnknownError = "Cannot connect to server!, please try again!";
                    strwebaddress = "http://updates.example/UpdateService/getUpdateConfig.aspx";
                    url_getUpdateFiles = "http://updates.example/UpdateService/getUpdateFiles.aspx";
                    break;

                default:
                    sCheckDomain = "http://updates.example";
                    sSoftware_Check = "檢查軟體更新.......";
                    sSoftware_Upgrade = "軟體更新成功！";
                    sSoftware_NoUpdates = "你的軟體是最新的！";
                    sSoftware_Downloading = "檔案下載中…";
                    sSoftware_Inprogress = "更新正在進行中";
                    sPercentageDone = "%";
                    sNoSoftare = "你的軟體是最新版本!";
                    sUnknownError = "無法連線到伺服器，請重新執行！";
                    strwebaddress = "http://updates.example/UpdateService/getUpdateConfig.aspx";
                    url_getUpdateFiles = "http://updates.example/UpdateService/getUpdateFiles.aspx";
                    break;
            }
            Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            lbVersion.Text = "v." + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString();
            // QUAVIDEX_Check_File overwrites this text with the checking message shortly after the
            // worker starts.
            lblStaus.Text = sSoftware_Downloading;
        }

        /// <summary>
        /// Any exception while loading the button images is swallowed, so the form still opens.
        /// </summary>
        private void QUAVIDEX_Design()
        {
            try
            {
                btnUpgrade.Image = Properties.Resources._02_bt_Update;
                btnCancel.Image = Properties.Resources._02_bt_cancel;

            }
            catch (Exception)
            {

            }
        }

        private void QUAVIDEX_HideControls()
        {
            try
            {
                // Hides the percentage label and the progress bar as well as both buttons.
                QUAVIDEX_HideProgress();
                btnUpgrade.Visible = false;
                btnCancel.Visible = false;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
            }

        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException if the download worker is already
            // busy.
            QUAVIDEX_BgWorker.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Cancel button also serves as OK once a run ends, so this is the only way the
            // form closes. Besides closing, it ends the message loop and then the application.
            Application.ExitThread();
            Application.Exit();
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            // Once btnUpgrade is hidden, Cancel acts as OK, so the hover art follows that state.
            // The same rule is repeated in MouseLeave and MouseMove.
            if (btnUpgrade.Visible == true)
                btnCancel.Image = Properties.Resources._02_bt_cancel_hover;
            else
                btnCancel.Image = Properties.Resources._02_bt_OK_hover;
        }

        private void btnUpgrade_MouseHover(object sender, EventArgs e)
        {
            btnUpgrade.Image = Properties.Resources._02_bt_Update_hover;
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            if (btnUpgrade.Visible == true)
                btnCancel.Image = Properties.Resources._02_bt_cancel;
            else
                btnCancel.Image = Properties.Resources._02_bt_OK;
        }

        private void btnUpgrade_MouseLeave(object sender, EventArgs e)
        {
            btnUpgrade.Image = Properties.Resources._02_bt_Update;
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // ReleaseCapture comes first so the title-bar message can start a system move of the
            // window.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            // Runs the whole check chain. On success that chain starts QUAVIDEX_BgWorker itself,
            // so this worker finishes while the download continues.
            QUAVIDEX_Check_File();
        }

        /// <summary>
        /// Raised on the UI thread, because Load started this worker. An exception escaping
        /// QUAVIDEX_Check_File ends up here as e.Error and is shown as the disconnected message. On
        /// success nothing is done, because the chain has already updated the UI.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
            }
            else if (!(e.Error == null))
            {
                QUAVIDEX_Display_Disconnected();
                QUAVIDEX_EnableOk();
                return;
            }
        }

        /// <summary>
        /// When QUAVIDEX_Check_File starts this worker from backgroundWorker1's thread, there is no
        /// UI synchronization context, so this handler runs on a pool thread. That is why it uses
        /// Invoke, and why the 2-second delay does not freeze the form. A download or copy failure
        /// is rethrown in DoWork and lands here as e.Error.
        /// </summary>
        private void QUAVIDEX_BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
            }
            else
            {
                if (!(e.Error == null))
                {
                    Invoke((MethodInvoker)delegate
                    {
                        QUAVIDEX_Display_Disconnected();
                        QUAVIDEX_EnableOk();
                    });
                    return;
                }
                QUAVIDEX_Delay(2000);
                Invoke((MethodInvoker)delegate
                {
                    pictureBox1.Image = Properties.Resources.Completed;
                    lblStaus.Text = sSoftware_Upgrade;
                    QUAVIDEX_EnableOk();
                });
            }
        }

        /// <summary>
        /// Each failed step shows its message, turns Cancel into OK and returns, so the download
        /// worker is started only after every check passes. The order matters: credentials come
        /// before the version check, and the version check fills lsFtpFiles before the diff
        /// request.
        /// </summary>
        private void QUAVIDEX_Check_File()
        {
            // posted: the form may still be loading, and Mono runs an Invoke made then on this thread
            BeginInvoke((MethodInvoker)delegate { lblStaus.Text = sSoftware_Check; });
            // Gives the checking message a moment on screen before the first check.
            QUAVIDEX_Delay(1000);
            //檢查是否有安裝過以此作為base
            if (!QUAVIDEX_Check_IsSoftware())
            {
                Print("Software is not installed in current system!");
                Invoke((MethodInvoker)delegate
                {
                    pictureBox1.Image = Properties.Resources.Warning;
                    lblStaus.Text = sNoSoftare;
                    QUAVIDEX_EnableOk();
                });
                return;
            }
            else
            {
                Print("SOFTWARE INSTALLED: OK");
            }
            //檢查是否能鏈接server取得檔案
            if (!ClsPublic.CheckInternet(sCheckDomain))
            {
                Invoke((MethodInvoker)delegate
                {
                    QUAVIDEX_Display_Disconnected();
                    QUAVIDEX_EnableOk();
                });
                return;
            }
            if (!QUAVIDEX_ftp_Info())
            {
                Invoke((MethodInvoker)delegate
                {
                    pictureBox1.Image = Properties.Resources.Warning;
                    lblStaus.Text = sUnknownError;
                    QUAVIDEX_EnableOk();
                });
                return;
            }
            QUAVIDEX_CreateTempFolder();
            // True means "nothing to do". CheckNewOld also returns true when offline or on any
            // error, so those cases show the no-updates message rather than the connection error.
            bool bNoUpdate = CheckNewOld(SeriesVersion);
            if (bNoUpdate == true)
            {
                Invoke((MethodInvoker)delegate
                {
                    pictureBox1.Image = Properties.Resources.Warning;
                    lblStaus.Text = sSoftware_NoUpdates;
                    QUAVIDEX_EnableOk();
                });
                return;
            }

            // Appends the local hashes into OldFilelist and returns that same list.
            OldFilelist = Get_Files(OldFilelist);
            DownloadList = getDownloadList(OldFilelist, sStr_Cmd);

            // getDownloadList returns null when offline, on an empty or "ERROR" reply and on
            // WebException. All of these show the no-updates message.
            if (DownloadList == null || DownloadList.Count == 0)
            {
                Invoke((MethodInvoker)delegate
                {
                    pictureBox1.Image = Properties.Resources.Warning;
                    lblStaus.Text = sSoftware_NoUpdates;
                    QUAVIDEX_EnableOk();
                });
                return;
            }
            //Check Applications are running or not
            if (QUAVIDEX_IsDEARunning(ProcessName))
            {
                QUAVIDEX_KillProcess();
            }
            Invoke((MethodInvoker)delegate
            {
                pictureBox1.Visible = false;
                QUAVIDEX_ShowControls();
            });
            // Started from this worker thread, which decides the thread its completion handler
            // runs on.
            QUAVIDEX_BgWorker.RunWorkerAsync();
        }

        private bool CheckNewOld(string SeriesVersion)
        {
            if (!ClsPublic.CheckInternet(sCheckDomain))
                return true;

            try
            {
                WebClient client = new WebClient();
                client.Proxy = ClsPublic.SwebProxy;
                string ftp_NewVersion = ftp_server + "/1version.txt";
                client.Credentials = new NetworkCredential(ftp_Username, ftp_Password);

                Byte[] versionData = client.DownloadData(ftp_NewVersion);
                string versionText = System.Text.Encoding.UTF8.GetString(versionData);
                string[] versionLines = versionText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                string SeriesForFtp = "";

                if (versionLines.Count() > 1)
                {
                    SeriesForFtp = versionLines[0];
                    for (int i = 1; i < versionLines.Count(); i++)
                    {
                        lsFtpFiles.Add(versionLines[i]);
                    }
                }

                if (SeriesForFtp != "" && SeriesForFtp != SeriesVersion && lsFtpFiles.Count > 0)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return true;
            }
            return true;

        }

        /// <summary>
        /// Walks every file under the startup folder. Each name is the full path with the startup
        /// path removed, so C:\App\data\x.dll becomes "\data\x.dll", followed by ":" and getMD5 of
        /// the Base64 of its bytes. Files that cannot be read, such as locked ones, are skipped
        /// silently.
        /// </summary>
        private List<string> Get_Files(List<string> OldFilelist)
        {// Put the file list and their hash code in side the list
            DirectoryInfo Startupdir = new DirectoryInfo(Application.StartupPath);
            IEnumerable<FileInfo> files = Startupdir.GetFiles("*.*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                string name = file.FullName.Replace(Application.StartupPath, "");
                try
                {
                    name = name + ":" + DataCryptor.getMD5(Convert.ToBase64String(File.ReadAllBytes(file.FullName)));               
                    OldFilelist.Add(name);

                }
                catch
                {

                }
            }
            return OldFilelist;
        }

        /// <summary>
        /// Sends both lists as one dictionary, serialized, encrypted, Base64-encoded and escaped
        /// into the form field qstring. It decrypts the reply back into a list of paths. Null means
        /// offline, an empty reply, an empty list, a first entry of "ERROR", or a WebException.
        /// Other exceptions, such as a malformed reply, propagate to backgroundWorker1's completion
        /// handler.
        /// </summary>
        private List<string> getDownloadList(List<string> OldFilelist, string AppName)
        {
            List<string> lslistrec = new List<string>();
            try
            {
                WebClient web = new WebClient();

                if (!ClsPublic.CheckInternet(sCheckDomain))
                    return null;

                // This is the same list instance as lsFtpFiles, not a copy.
                List<string> lsNewFilelist = lsFtpFiles;

                Dictionary<string, List<string>> conditionList = new Dictionary<string, List<string>>();
                conditionList.Add("ClientFilelist", OldFilelist);//File Path&Name & File MD5
                conditionList.Add("ServerFilelist", lsNewFilelist);
                web.Proxy = ClsPublic.SwebProxy;
                string qstring = "qstring=";

                string str = Convert.ToBase64String(DataCryptor.Encrypt(DataCryptor.ObjectToBytes(conditionList), DataCryptor.getSHA256(EncodePwd)));
                qstring += UrlEncode(str);

                web.Headers.Add("User-Agent", "Mozilla/5.0 (Windows; U; Windows NT 5.2; zh-TW; rv:1.9.1.5) Gecko/20091102 Firefox/3.5.5");
                // The form content type lets the server read qstring as a posted form field.
                web.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                string listrec = Encoding.UTF8.GetString(web.UploadData(url_getUpdateFiles, "POST", Encoding.UTF8.GetBytes(qstring)));

                if (listrec == "")
                    return null;

                lslistrec = (List<string>)DataCryptor.BytesToObject(DataCryptor.Decrypt(Convert.FromBase64String(listrec), DataCryptor.getSHA256(EncodePwd)));

                if (lslistrec.Count == 0 || lslistrec[0] == "ERROR")
                    return null;

                return lslistrec;
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// Touches controls directly, so callers either run on the UI thread or wrap it in Invoke.
        /// </summary>
        private void QUAVIDEX_Display_Disconnected()
        {
            pictureBox1.Image = Properties.Resources.Warning;

            lblStaus.Text = sUnknownError;
        }


        /// <summary>
        /// Makes two FTP requests. SIZE gets the total length for the progress bar, then RETR
        /// streams the file in 1024-byte reads into memory. The result is written into the temp
        /// folder under its bare file name, so "plugins/a.dll" is saved as a.dll, which is where
        /// QUAVIDEX_Copyfile looks for it. It returns false when offline or on any exception. An
        /// empty download writes no file yet still returns true.
        /// </summary>
        private Boolean QUAVIDEX_DownloadFile(string FileNameToDownload)
        {

            downloadedData = new byte[0];
            try
            {

                string strFilename = new FileInfo(FileNameToDownload).Name;
                Application.DoEvents();
                string fileaddress = string.Format(@"{0}/{1}", ftp_server, FileNameToDownload);
                FtpWebRequest clientRequest = WebRequest.Create(fileaddress) as FtpWebRequest;
                Application.DoEvents();

                if (!ClsPublic.CheckInternet(sCheckDomain))
                    return false;

                clientRequest.Proxy = ClsPublic.SwebProxy;
                clientRequest.Method = "SIZE";
                clientRequest.Credentials = new NetworkCredential(ftp_Username, ftp_Password);
                clientRequest.UsePassive = true;
                clientRequest.UseBinary = true;
                clientRequest.KeepAlive = true;
                FtpWebResponse sizeResponse = clientRequest.GetResponse() as FtpWebResponse;
                // The progress bar's Maximum is set from this value before the transfer starts.
                int totalbytes = (int)sizeResponse.ContentLength;
                sizeResponse.Close();
                Application.DoEvents();
                clientRequest = WebRequest.Create(fileaddress) as FtpWebRequest;
                clientRequest.Method = "RETR";
                clientRequest.Credentials = new NetworkCredential(ftp_Username, ftp_Password);
                clientRequest.UsePassive = true;
                clientRequest.UseBinary = true;
                clientRequest.KeepAlive = false;

                //Download progression
                Invoke((MethodInvoker)delegate
                {
                    progressBar1.Value = 0;
                    progressBar1.Maximum = totalbytes;
                    lbldownloadInfo.Text = QUAVIDEX_DisplayDownloadInfo(0, totalbytes);
                });

                FtpWebResponse response = clientRequest.GetResponse() as FtpWebResponse;
                Stream reader = response.GetResponseStream();

                MemoryStream memStream = new MemoryStream();
                //1024 defines the Max Buffer Size downloadd per the Time...
                byte[] buffer = new byte[1024];


                while (true)
                {
                    Application.DoEvents();
                    int byteSize = reader.Read(buffer, 0, buffer.Length);
                    // A read of zero bytes marks the end of the stream, so the bar is forced to
                    // full before leaving the loop.
                    if (byteSize == 0)
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            progressBar1.Value = progressBar1.Maximum;
                            lbldownloadInfo.Text = QUAVIDEX_DisplayDownloadInfo(totalbytes, totalbytes);
                            Application.DoEvents();
                        });
                        break;
                    }
                    memStream.Write(buffer, 0, byteSize);

                    Invoke((MethodInvoker)delegate
                    {
                        // The guard keeps Value at or below Maximum if more bytes arrive than SIZE
                        // reported, since setting Value above Maximum throws
                        // ArgumentOutOfRangeException.
                        if ((progressBar1.Value + byteSize) <= progressBar1.Maximum)
                        {
                            progressBar1.Value += byteSize;
                            lbldownloadInfo.Text = QUAVIDEX_DisplayDownloadInfo(progressBar1.Value, totalbytes);
                            progressBar1.Refresh(); //To Avoid the Min Max Problem....
                            Application.DoEvents();
                        }
                    });
                }


                downloadedData = memStream.ToArray();
                reader.Close();
                memStream.Close();
                response.Close();



                if (downloadedData != null && downloadedData.Length != 0)
                {
                    Application.DoEvents();
                    FileStream newFile = new FileStream(ftp_tempDirectory + "/" + strFilename, FileMode.Create);
                    newFile.Write(downloadedData, 0, downloadedData.Length);
                    newFile.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends the command string to the config service and decrypts the first reply entry with
        /// CryptorEngine into "server,user,password". A null reply returns false. An empty reply
        /// list or fewer than three fields throws, is caught, and also returns false.
        /// </summary>
        private bool QUAVIDEX_ftp_Info()
        {
            try
            {
                string EncStr;
                string[] ftpinfo;
                lscommand.Add(sStr_Cmd);
                lsReceived = GetResponse(lscommand);
                if (lsReceived == null)
                    return false;
                EncStr = CryptorEngine.Decrypt(lsReceived[0], true);
                ftpinfo = EncStr.Split(',');
                ftp_server = ftpinfo[0];
                ftp_Username = ftpinfo[1];
                ftp_Password = ftpinfo[2];

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Uses the same encoding as getDownloadList, but posts to the config endpoint. It returns
        /// null when offline. A WebException leaves lsResponse as it was, and other exceptions
        /// reach the caller.
        /// </summary>
        public List<string> GetResponse(List<string> lsCmds)
        {

            try
            {
                WebClient web = new WebClient();

                if (!ClsPublic.CheckInternet(sCheckDomain))
                    return null;

                web.Proxy = ClsPublic.SwebProxy;
                string qstring = "qstring=";
                string str = Convert.ToBase64String(DataCryptor.Encrypt(DataCryptor.ObjectToBytes(lsCmds), DataCryptor.getSHA256(EncodePwd)));
                qstring += UrlEncode(str);

                web.Headers.Add("User-Agent", "Mozilla/5.0 (Windows; U; Windows NT 5.2; zh-TW; rv:1.9.1.5) Gecko/20091102 Firefox/3.5.5");
                web.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                string lsrec = Encoding.UTF8.GetString(web.UploadData(strwebaddress, "POST", Encoding.UTF8.GetBytes(qstring)));

                lsResponse = (List<string>)DataCryptor.BytesToObject(DataCryptor.Decrypt(Convert.FromBase64String(lsrec), DataCryptor.getSHA256(EncodePwd)));

            }
            catch (WebException)
            {

            }
            return lsResponse;
        }

        /// <summary>
        /// Converts bytes to megabytes with two decimals, so 1572864 bytes gives "1.50". The
        /// trailing "}" closes the "{ " that the file counter label opens, so the two labels read
        /// as one bracketed line.
        /// </summary>
        private string QUAVIDEX_DisplayDownloadInfo(int BytesReceived, int TotalBytesToReceive)
        {
            return " " + (Convert.ToDouble(BytesReceived) / 1024 / 1024).ToString("0.00") + " Mb's  /  " + (Convert.ToDouble(TotalBytesToReceive) / 1024 / 1024).ToString("0.00") + " Mb's" + "}";
        }

        private bool QUAVIDEX_IsDEARunning(string sProcName)
        {
            // Looks up processes by name without extension, which is why ProcessName drops the
            // ".exe".
            Process[] SeriesIsRunning = Process.GetProcessesByName(sProcName);
            if (SeriesIsRunning.Length != 0)
                return true;
            else
              return false;
        }

        /// <summary>
        /// Waits one second and then kills the first matching process. It returns inside the loop,
        /// so at most one process ends per call. Failures are passed to Print and give false.
        /// </summary>
        private bool QUAVIDEX_KillProcess()
        {
            try
            {
                Process[] SeriesIsRunning = Process.GetProcessesByName(ProcessName);
                foreach (Process proc in SeriesIsRunning)
                {
                    Thread.Sleep(1000);
                    proc.Kill();
                    return true;
                }       
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
            }
            return false;
        }

        private bool QUAVIDEX_Check_IsSoftware()
        {
            try
            {
                // Tests the target path that Load built from the chosen executable.
                if (File.Exists(sFileExePath))
                    return true;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Prepares the UI, then downloads every listed file and copies each one from the temp
        /// folder into the install folder, then clears the temp files. A failed download or copy
        /// throws an IOException. The catch rethrows after Print, so the completion handler sees
        /// e.Error and shows the connection error.
        /// </summary>
        private void QUAVIDEX_BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Print("******************************************************* Start downloading ************************************************************************");
                Invoke((MethodInvoker)delegate
                {
                    lblStaus.Text = sSoftware_Downloading;
                    btnUpgrade.Visible = false ;
                    btnCancel.Visible = false ;
                    pictureBox1.Visible = true ;
                    pictureBox1.Image = Properties.Resources.Download;
                });
                QUAVIDEX_Delay(2000);
                Invoke((MethodInvoker)delegate
                {
                    QUAVIDEX_ShowProgress();
                    QUAVIDEX_Edit_DownloadInfo(true);
                });
                // Already done by QUAVIDEX_Check_File, so this is a no-op unless the folder was
                // removed in the meantime.
                QUAVIDEX_CreateTempFolder();

                for (int i = 0; i < DownloadList.Count; i++)
                {
                    // Invoke waits for the delegate, so the captured loop variable i is read
                    // before it changes. For the second of five files this shows "{ 2 of 5 files".
                    Invoke((MethodInvoker)delegate { lblTotalfiles.Text = "{ " + (i + 1).ToString() + " of " + DownloadList.Count.ToString() + " files"; });
                    QUAVIDEX_Delay(1000);
                    // Shows the share of files finished before this one, so five files give 0, 20,
                    // 40, 60 and 80 percent. 100 is set after the loop.
                    Invoke((MethodInvoker)delegate { lblPercentage.Text = QUAVIDEX_Get_Percentage(i, DownloadList.Count).ToString() + sPercentageDone; });
                    Print("DOWNLOADING FILE  ->  " + DownloadList[i] + "\n");
                    if (!QUAVIDEX_DownloadFile(DownloadList[i]))
                    {
                        throw new IOException("DOWNLOAD FAILED: " + DownloadList[i]);
                    }

                }
                Invoke((MethodInvoker)delegate { lblPercentage.Text = "100" + sPercentageDone; });
                QUAVIDEX_BgWorker.ReportProgress(100);
                QUAVIDEX_Delay(500);
                Invoke((MethodInvoker)delegate { QUAVIDEX_Edit_DownloadInfo(false); });
                QUAVIDEX_Delay(1000);
                Invoke((MethodInvoker)delegate
                {
                    QUAVIDEX_HideProgress();
                    lblStaus.Text = sSoftware_Inprogress;
                    pictureBox1.Visible = true;
                    pictureBox1.Image = Properties.Resources.Progress;
                });




                // Each target is the startup path plus the relative entry. QUAVIDEX_Copyfile takes
                // the source from the temp folder by bare file name.
                for (int i = 0; i < DownloadList.Count; i++)
                {
                    Print("COPY FILES FROM TEMP FOLDER TO  INSTALLED FOLDER: " + DownloadList[i]);
                    if (!QUAVIDEX_Copyfile(appstuppath + "\\" + DownloadList[i]))
                        throw new IOException("COPY FAILED: " + DownloadList[i]);
                }
                // Runs only after every copy has succeeded, since a failed copy throws first.
                QUAVIDEX_DeleteTempFiles();
                QUAVIDEX_Delay(1000);
                Print("******************************************************* Finish ************************************************************************");

            }
            catch (Exception ex)
            {
                Print(ex.ToString());
                throw;
            }
        }

        private int QUAVIDEX_Get_Percentage(int ifileCount, int iTotalfiles)
        {
            // Integer division, so 2 of 3 gives 66. It is called only inside the download loop, so
            // iTotalfiles is at least 1.
            return (ifileCount * 100) / iTotalfiles;
        }

        private void QUAVIDEX_Edit_DownloadInfo(bool visible)
        {

            lblTotalfiles.Visible = visible;
            lbldownloadInfo.Visible = visible;
        }

        private void QUAVIDEX_CreateTempFolder()
        {
            if (!Directory.Exists(ftp_tempDirectory))
            {
                // CreateDirectory also creates the intermediate folder under the temp path. Only
                // the leaf folder is marked hidden.
                DirectoryInfo dInfo = Directory.CreateDirectory(ftp_tempDirectory);
                dInfo.Attributes = FileAttributes.Directory | FileAttributes.Hidden;
            }
            
            
        }

        private void QUAVIDEX_Delay(int idelay)
        {
            // Blocks the calling thread. The callers run on worker or pool threads, so the form
            // keeps painting.
            Thread.Sleep(idelay);
        }

        private void QUAVIDEX_ShowProgress()
        {
            lblPercentage.Visible = true;
            progressBar1.Visible = true;
        }

        private void QUAVIDEX_HideProgress()
        {
            lblPercentage.Visible = false;
            progressBar1.Visible = false;
        }

        private void QUAVIDEX_ShowControls()
        {
            try
            {

                // Leaves only Cancel visible between the end of the checks and the start of the
                // download. The download DoWork hides it again.
                btnUpgrade.Visible = false;
                btnCancel.Visible = true;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
            }
        }

        /// <summary>
        /// Every ending path calls this, so the user always gets a button that closes the form.
        /// </summary>
        private void QUAVIDEX_EnableOk()
        {
            try
            {
                btnCancel.Visible = true;
                btnCancel.Image = Properties.Resources._02_bt_OK;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
            }
        }

        /// <summary>
        /// Refuses any path that resolves outside the startup folder. The separator appended to the
        /// prefix stops a sibling such as C:\App2 from matching C:\App, and an entry such as
        /// "..\x.dll" returns false, which makes DoWork throw. This updater's own executable is
        /// skipped but counts as success. Otherwise an existing file is overwritten, a missing file
        /// in an existing folder is copied in, and a missing folder is created first.
        /// </summary>
        private bool QUAVIDEX_Copyfile(string path)
        {
            try
            {

                string fileName;
                if (!Path.GetFullPath(path).StartsWith(Path.GetFullPath(appstuppath) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                    return false;

                fileName = Path.GetFileName(path);
                if (fileName == Get_CurrentExe())
                    return true ;

                string targetfolder;
                targetfolder = Path.GetDirectoryName(path);

                if (File.Exists(path))
                {
                    File.Copy(ftp_tempDirectory + fileName, path, true);
                    return true;
                }
                else
                if (Directory.Exists(targetfolder))
                {
                    if (File.Exists(path))
                    {
                        File.Copy(ftp_tempDirectory + fileName, targetfolder + "\\\\" + fileName, true);
                        return true;
                    }
                    else
                    {
                        File.Copy(ftp_tempDirectory + fileName, targetfolder + "\\\\" + fileName);
                        return true;
                    }
                }
                else
                {

                    Directory.CreateDirectory(targetfolder);
                    if (Directory.Exists(targetfolder))
                    {

                        File.Copy(ftp_tempDirectory + fileName, targetfolder + "\\\\" + fileName);
                        return true;
                    }
                    else

                        return false;
                }
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
                return false;
            }
        }

        private bool QUAVIDEX_DeleteTempFiles()
        {
            try
            {
                // Deletes only the files directly inside the temp folder. The folder itself and
                // any subfolders remain.
                Array.ForEach(Directory.GetFiles(ftp_tempDirectory), delegate (string path) { File.Delete(path); });
                return true;
            }
            catch (Exception ex)
            {
                Print(ex.ToString());
                return false;

            }
        }

        private string Get_CurrentExe()
        {
            // For a normally launched program this is the executable's file name. Both Load and
            // QUAVIDEX_Copyfile compare it against plain file names.
            return AppDomain.CurrentDomain.FriendlyName;
        }

        /// <summary>
        /// Escapes the three Base64 characters that are special in form data, so "ab+/=" becomes
        /// "ab%2B%2F%3D". UrlDecode maps both upper- and lower-case escapes back.
        /// </summary>
        public string UrlEncode(string FileData)
        {
            FileData = FileData.Replace("+", "%2B");
            FileData = FileData.Replace("/", "%2F");
            FileData = FileData.Replace("=", "%3D");
            FileData = FileData.Replace("+", "%2b");
            FileData = FileData.Replace("/", "%2f");
            FileData = FileData.Replace("=", "%3d");

            return FileData;
        }
        public string UrlDecode(string FileData)
        {
            FileData = FileData.Replace("%2B", "+");
            FileData = FileData.Replace("%2F", "/");
            FileData = FileData.Replace("%3D", "=");
            FileData = FileData.Replace("%2b", "+");
            FileData = FileData.Replace("%2f", "/");
            FileData = FileData.Replace("%3d", "=");

            return FileData;
        }

        /// <summary>
        /// The body is empty, so every diagnostic message passed here is dropped.
        /// </summary>
        private void Print(string strText)
        {
        }

        private void btnCancel_MouseMove(object sender, MouseEventArgs e)
        {
            if (btnUpgrade.Visible == true)
                btnCancel.Image = Properties.Resources._02_bt_cancel_hover;
            else
                btnCancel.Image = Properties.Resources._02_bt_OK_hover;
        }

        private void btnUpgrade_MouseMove(object sender, MouseEventArgs e)
        {
            btnUpgrade.Image = Properties.Resources._02_bt_Update_hover;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
