namespace FireLauncherTray {
    using System;
    using System.Windows.Forms;
    
    
    public partial class MainForm {
        
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.notifyIconFLNI = new System.Windows.Forms.NotifyIcon(this.components);
            this.cMenuFLTreyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MIMainApp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MILaunchers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MIReload = new System.Windows.Forms.ToolStripMenuItem();
            this.MIHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MIExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuFLTreyMenu.SuspendLayout();
            this.SuspendLayout();
            this.notifyIconFLNI.BalloonTipText = "Right Click for menu";
            this.notifyIconFLNI.BalloonTipTitle = "FireLauncher: Tray ";
            this.notifyIconFLNI.ContextMenuStrip = this.cMenuFLTreyMenu;
            this.notifyIconFLNI.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconFLNI.Icon")));
            this.notifyIconFLNI.Text = "FireLauncher Tray";
            this.notifyIconFLNI.Visible = true;
            this.cMenuFLTreyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIMainApp,
            this.toolStripSeparator1,
            this.MILaunchers,
            this.toolStripSeparator2,
            this.MIReload,
            this.MIHelp,
            this.MIExit});
            this.cMenuFLTreyMenu.Name = "cMenuStrTreyMenu";
            this.cMenuFLTreyMenu.Size = new System.Drawing.Size(175, 126);
            this.cMenuFLTreyMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CMenuFLTreyMenuOpening);
            // 
            // MIMainApp
            // 
            this.MIMainApp.Name = "MIMainApp";
            this.MIMainApp.Size = new System.Drawing.Size(174, 22);
            this.MIMainApp.Text = "Start &FireLauncher";
            this.MIMainApp.Click += new System.EventHandler(this.MIMainAppClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // MILaunchers
            // 
            this.MILaunchers.Name = "MILaunchers";
            this.MILaunchers.Size = new System.Drawing.Size(174, 22);
            this.MILaunchers.Text = "Saved Launchlets";
            this.MILaunchers.Click += new System.EventHandler(this.MILaunchersClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // MIReload
            // 
            this.MIReload.Name = "MIReload";
            this.MIReload.Size = new System.Drawing.Size(174, 22);
            this.MIReload.Text = "Re&fresh List";
            this.MIReload.Click += new System.EventHandler(this.MIReloadClick);
            // 
            // MIHelp
            // 
            this.MIHelp.Name = "MIHelp";
            this.MIHelp.Size = new System.Drawing.Size(174, 22);
            this.MIHelp.Text = "&Help";
            this.MIHelp.Click += new System.EventHandler(this.MIHelpClick);
            // 
            // MIExit
            // 
            this.MIExit.Name = "MIExit";
            this.MIExit.Size = new System.Drawing.Size(174, 22);
            this.MIExit.Text = "E&xit";
            this.MIExit.Click += new System.EventHandler(this.MIExitClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 55);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "FireLauncherTray";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.cMenuFLTreyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.ToolStripMenuItem MIReload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MIExit;
        private System.Windows.Forms.ToolStripMenuItem MIHelp;
        private System.Windows.Forms.ToolStripMenuItem MILaunchers;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MIMainApp;
        private System.Windows.Forms.ContextMenuStrip cMenuFLTreyMenu;
        private System.Windows.Forms.NotifyIcon notifyIconFLNI;
    }
}
