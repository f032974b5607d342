/*
 * Runs a tray-only launcher. Main refuses to start a second copy, and the form hides itself once
 * shown, so only the notify icon and its menu remain. Populate reads the launchlet XML into a
 * DataSet, falling back to a backup file, and turns its first table into a name-to-command
 * Hashtable. BuildDynamicMenu then lists those names as sorted submenu items. Clicking an item
 * looks up its command, asks for confirmation and starts it as a process, while Refresh List
 * repeats the whole load.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using FireLauncher;
using FireLauncher.AppDialogs;
using FireLauncher.Workers;
using System.Collections;

namespace FireLauncherTray
{
    public partial class MainForm : Form
    {
        private const string lFile = @"data\launchlets.xml";
        private const string mainApp = "FireLauncher";
        
        /// <summary>
        /// Maps launchlet name to command string; LoadList clears it and may replace the instance,
        /// and the menu and launch code only read it.
        /// </summary>
        private Hashtable htLaunchlets;
        private DataSet dsLaunchlets;

        [STAThread]
        public static void Main(string[] args)
        {
            // CheckInstance is false when another process with the same name exists, so the app
            // quits before any form is created.
            if (!CheckInstance())
            {
                MessageBox.Show("Application is already running!", "Already Running!");
                Application.ExitThread();
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        public MainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            htLaunchlets = new Hashtable(19);
            // Hiding on Shown, together with the designer's minimized state and ShowInTaskbar
            // false, keeps the window out of sight.
            this.Shown += delegate { this.Hide(); };
            // The timeout is given in milliseconds.
            notifyIconFLNI.ShowBalloonTip(3000);
        }

        #region Functions

        private void LoadList()
        {
            // Clearing first means a failed load leaves an empty table, and the menu then shows
            // "No Launchlet!".
            htLaunchlets.Clear();
            // The first column name is used as the key and the second as the value when the table
            // is converted below.
            string[] cols = DataMembers.Members.ColsLaunchlets;
            try
            {
                dsLaunchlets = XMLDatasetWorker.readDataSetFromXML(lFile);
            }
            catch (Exception)
            {
                // Any failure reading the main file, not only a missing file, falls through to the
                // backup.
                dsLaunchlets = LoadDatasetFromBackup(lFile);
            }
            try{
                if (dsLaunchlets != null) 
                    htLaunchlets = XMLDatasetWorker.TableToHashtable(dsLaunchlets.Tables[0], cols[0], cols[1]);
            }catch(Exception ){}
        }

        private DataSet LoadDatasetFromBackup(string filename)
        {
            // For example, "data\launchlets.xml" becomes "data\launchlets.xml_backup".
            string bkfn = filename + "_backup";
            try
            {
                DataSet ds = XMLDatasetWorker.readDataSetFromXML(bkfn);
                // The main file is restored only when the backup actually produced a DataSet; a
                // null result is passed back unchanged.
                if (ds != null) BackupWorker.RestoreFromBackup(filename, bkfn);
                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void BuildDynamicMenu()
        {
            if (htLaunchlets == null) return;
            // Clearing stops items from being duplicated when Refresh List rebuilds the menu.
            MILaunchers.DropDownItems.Clear();
            if (htLaunchlets.Count == 0)
            {
                MILaunchers.Text = "No Launchlet!";
                MILaunchers.ToolTipText = "Start FireLauncher to add.";
            }
            else
            {
                MILaunchers.Text = "Saved Launchlets";
                MILaunchers.ToolTipText = null;
            }
            // Hashtable enumeration order is unspecified, so the keys are copied and sorted to
            // give a stable alphabetical menu.
            ArrayList tl = new ArrayList(htLaunchlets.Keys);
            tl.Sort();
            foreach (String name in tl)
            {
                // The item text is the Hashtable key itself, and DynamicMenuClicked looks the
                // command up by that text, so the two must stay identical.
                MILaunchers.DropDownItems.Add(name, null, new EventHandler(DynamicMenuClicked));
            }
        }

        private void DynamicMenuClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem ts = (ToolStripMenuItem)sender;
            LaunchSelectedItem(ts.Text);
        }

        static bool CheckInstance()
        {
            try
            {
                // get the current process
                Process currentProcess = Process.GetCurrentProcess();
                // The match is by process name, and the returned array includes this process, so a
                // length of 1 means no other copy is running. If the check throws, startup is
                // allowed.
                String processName = currentProcess.ProcessName;
                // get all processes by that name
                Process[] processes = Process.GetProcessesByName(processName);
                // if there is more than one process, there then another instance running.
                return processes.Length == 1;
            }
            catch
            {
                return true;
            }
        }

        #endregion

        #region event handlers



        private void LaunchSelectedItem(string sLName)
        {
            try
            {
                if (htLaunchlets == null || string.IsNullOrEmpty(sLName)) return;
                String cmd = (String)htLaunchlets[sLName];
                if (cmd == null) return;
                // Answering No cancels the launch without starting anything.
                if (MessageBox.Show("Launch " + cmd + " ? ", "Cmd for" + sLName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                Process pTemp = new Process();
                // Splits at the first " -" only: "app.exe -v" gives FileName "app.exe" and
                // Arguments "-v"; a '-' inside the path itself does not split.
                int splitAt = cmd.IndexOf(" -");
                if (splitAt > -1)
                {
                    // TrimEnd handles extra spaces: for "app.exe  -v", " -" is found at index 8,
                    // the substring is "app.exe " and trimming gives "app.exe".
                    pTemp.StartInfo.FileName = cmd.Substring(0, splitAt).TrimEnd();
                    // Starting one past the split point drops the space but keeps the leading
                    // dash.
                    pTemp.StartInfo.Arguments = cmd.Substring(splitAt + 1);
                }
                else pTemp.StartInfo.FileName = cmd;
                pTemp.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void LaunchMainApp()
        {
            try
            {
                Process pTemp = new Process();
                pTemp.StartInfo.FileName = "FireLauncher.exe";
                pTemp.Start();
            }
            catch (Exception procEx)
            {
                SimpleDialog.ShowErrorDlg("An Error Occurred While Launching FireLauncher", "Error!", procEx);
            }
        }

        private void Populate()
        {
            // The table must be loaded before the menu is built, because BuildDynamicMenu only
            // reads it.
            LoadList();
            BuildDynamicMenu();
        }

        private void MainFormLoad(object sender, EventArgs e)
        {
            Populate();
        }


        private void MIMainAppClick(object sender, EventArgs e)
        {
            LaunchMainApp();
        }

        private void MILaunchersClick(object sender, EventArgs e)
        {
        }

        private void CMenuFLTreyMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void MIExitClick(object sender, EventArgs e)
        {
            if (SimpleDialog.ShowConfirmDlg("Really Exit?", "Confirm Exit") == DialogResult.OK)
            {
                // Hiding the icon before exiting keeps a stale icon from staying in the tray.
                notifyIconFLNI.Visible = false;
                Application.Exit();
            }
        }

        private void MIReloadClick(object sender, EventArgs e)
        {
            // The file is re-read, so launchlets saved since startup appear in the menu.
            Populate();
        }

        private void MIHelpClick(object sender, EventArgs e)
        {
            HelpWorker.LaunchHelp(0);
        }
        #endregion
    }
}
