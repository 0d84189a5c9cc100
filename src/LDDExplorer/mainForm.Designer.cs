namespace LDDExplorer
{
    partial class mainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabOne = new System.Windows.Forms.TabPage();
            this.txtModelsPath = new System.Windows.Forms.TextBox();
            this.lblModelsPath = new System.Windows.Forms.LinkLabel();
            this.txtLPLPath = new System.Windows.Forms.TextBox();
            this.lblLPLPath = new System.Windows.Forms.LinkLabel();
            this.txtLDDPath = new System.Windows.Forms.TextBox();
            this.lblLDDPath = new System.Windows.Forms.LinkLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.lstModels = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInfoFile = new System.Windows.Forms.Label();
            this.lblInfoPath = new System.Windows.Forms.Label();
            this.txtLPLList = new System.Windows.Forms.TextBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl.SuspendLayout();
            this.tabOne.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabOne);
            this.tabControl.Location = new System.Drawing.Point(290, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(290, 200);
            this.tabControl.TabIndex = 0;
            // 
            // tabOne
            // 
            this.tabOne.Controls.Add(this.txtModelsPath);
            this.tabOne.Controls.Add(this.lblModelsPath);
            this.tabOne.Controls.Add(this.txtLPLPath);
            this.tabOne.Controls.Add(this.lblLPLPath);
            this.tabOne.Controls.Add(this.txtLDDPath);
            this.tabOne.Controls.Add(this.lblLDDPath);
            this.tabOne.Location = new System.Drawing.Point(4, 22);
            this.tabOne.Name = "tabOne";
            this.tabOne.Padding = new System.Windows.Forms.Padding(3);
            this.tabOne.Size = new System.Drawing.Size(282, 174);
            this.tabOne.TabIndex = 0;
            this.tabOne.Text = "Locations";
            this.tabOne.UseVisualStyleBackColor = true;
            this.tabOne.Leave += new System.EventHandler(this.tabOne_Leave);
            this.tabOne.MouseLeave += new System.EventHandler(this.tabOne_Leave);
            // 
            // txtModelsPath
            // 
            this.txtModelsPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtModelsPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LDDExplorer.Properties.Settings.Default, "modelspath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtModelsPath.Location = new System.Drawing.Point(9, 68);
            this.txtModelsPath.Name = "txtModelsPath";
            this.txtModelsPath.ReadOnly = true;
            this.txtModelsPath.Size = new System.Drawing.Size(260, 20);
            this.txtModelsPath.TabIndex = 5;
            this.txtModelsPath.Tag = "1002";
            this.txtModelsPath.Text = global::LDDExplorer.Properties.Settings.Default.modelspath;
            // 
            // lblModelsPath
            // 
            this.lblModelsPath.AutoSize = true;
            this.lblModelsPath.Location = new System.Drawing.Point(6, 52);
            this.lblModelsPath.Name = "lblModelsPath";
            this.lblModelsPath.Size = new System.Drawing.Size(58, 13);
            this.lblModelsPath.TabIndex = 4;
            this.lblModelsPath.TabStop = true;
            this.lblModelsPath.Tag = "1002";
            this.lblModelsPath.Text = "My Models";
            this.lblModelsPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblModels_LinkClicked);
            // 
            // txtLPLPath
            // 
            this.txtLPLPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLPLPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LDDExplorer.Properties.Settings.Default, "lplpath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtLPLPath.Location = new System.Drawing.Point(9, 112);
            this.txtLPLPath.Name = "txtLPLPath";
            this.txtLPLPath.ReadOnly = true;
            this.txtLPLPath.Size = new System.Drawing.Size(260, 20);
            this.txtLPLPath.TabIndex = 3;
            this.txtLPLPath.Tag = "1001";
            this.txtLPLPath.Text = global::LDDExplorer.Properties.Settings.Default.lplpath;
            // 
            // lblLPLPath
            // 
            this.lblLPLPath.AutoSize = true;
            this.lblLPLPath.Location = new System.Drawing.Point(6, 96);
            this.lblLPLPath.Name = "lblLPLPath";
            this.lblLPLPath.Size = new System.Drawing.Size(75, 13);
            this.lblLPLPath.TabIndex = 2;
            this.lblLPLPath.TabStop = true;
            this.lblLPLPath.Tag = "1001";
            this.lblLPLPath.Text = "LDD Parts List";
            this.lblLPLPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.browseFor_LinkClicked);
            // 
            // txtLDDPath
            // 
            this.txtLDDPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLDDPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LDDExplorer.Properties.Settings.Default, "lddpath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtLDDPath.Location = new System.Drawing.Point(7, 24);
            this.txtLDDPath.Name = "txtLDDPath";
            this.txtLDDPath.ReadOnly = true;
            this.txtLDDPath.Size = new System.Drawing.Size(260, 20);
            this.txtLDDPath.TabIndex = 1;
            this.txtLDDPath.Tag = "1000";
            this.txtLDDPath.Text = global::LDDExplorer.Properties.Settings.Default.lddpath;
            // 
            // lblLDDPath
            // 
            this.lblLDDPath.AutoSize = true;
            this.lblLDDPath.Location = new System.Drawing.Point(4, 8);
            this.lblLDDPath.Name = "lblLDDPath";
            this.lblLDDPath.Size = new System.Drawing.Size(113, 13);
            this.lblLDDPath.TabIndex = 0;
            this.lblLDDPath.TabStop = true;
            this.lblLDDPath.Tag = "1000";
            this.lblLDDPath.Text = "LEGO Digital Designer";
            this.lblLDDPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.browseFor_LinkClicked);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.exe";
            this.openFileDialog.Filter = "Application (*.exe)|*.exe";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.Personal;
            // 
            // lstModels
            // 
            this.lstModels.AutoScroll = true;
            this.lstModels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lstModels.Location = new System.Drawing.Point(0, 0);
            this.lstModels.Name = "lstModels";
            this.lstModels.Size = new System.Drawing.Size(290, 460);
            this.lstModels.TabIndex = 1;
            this.lstModels.MouseEnter += new System.EventHandler(this.lstModels_MouseEnter);
            // 
            // lblInfoFile
            // 
            this.lblInfoFile.Font = new System.Drawing.Font("Times New Roman", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfoFile.Location = new System.Drawing.Point(298, 211);
            this.lblInfoFile.Name = "lblInfoFile";
            this.lblInfoFile.Size = new System.Drawing.Size(278, 23);
            this.lblInfoFile.TabIndex = 2;
            this.lblInfoFile.Text = "  ";
            // 
            // lblInfoPath
            // 
            this.lblInfoPath.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfoPath.Location = new System.Drawing.Point(298, 235);
            this.lblInfoPath.Name = "lblInfoPath";
            this.lblInfoPath.Size = new System.Drawing.Size(278, 23);
            this.lblInfoPath.TabIndex = 3;
            this.lblInfoPath.Text = "  ";
            // 
            // txtLPLList
            // 
            this.txtLPLList.BackColor = System.Drawing.Color.LightGray;
            this.txtLPLList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLPLList.Location = new System.Drawing.Point(298, 278);
            this.txtLPLList.Multiline = true;
            this.txtLPLList.Name = "txtLPLList";
            this.txtLPLList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLPLList.Size = new System.Drawing.Size(278, 172);
            this.txtLPLList.TabIndex = 4;
            this.txtLPLList.Visible = false;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "LDD Explorer";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 48);
            // 
            // mnuExit
            // 
            this.mnuExit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mnuExit.Image = global::LDDExplorer.Properties.Resources.door_out;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(152, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.txtLPLList);
            this.Controls.Add(this.lblInfoPath);
            this.Controls.Add(this.lblInfoFile);
            this.Controls.Add(this.lstModels);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 500);
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LDD Explorer";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mainForm_FormClosed);
            this.Shown += new System.EventHandler(this.mainForm_Shown);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.tabControl.ResumeLayout(false);
            this.tabOne.ResumeLayout(false);
            this.tabOne.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabOne;
        private System.Windows.Forms.TextBox txtLDDPath;
        private System.Windows.Forms.LinkLabel lblLDDPath;
        private System.Windows.Forms.TextBox txtLPLPath;
        private System.Windows.Forms.LinkLabel lblLPLPath;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox txtModelsPath;
        private System.Windows.Forms.LinkLabel lblModelsPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.FlowLayoutPanel lstModels;
        private System.Windows.Forms.Label lblInfoFile;
        private System.Windows.Forms.Label lblInfoPath;
        private System.Windows.Forms.TextBox txtLPLList;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
    }
}
