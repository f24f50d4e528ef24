namespace dordeRa
{
    internal partial class MainForm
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.GroupBoxPathBase = new System.Windows.Forms.GroupBox();
            this.ButtonOpenBase = new System.Windows.Forms.Button();
            this.TextBoxPathFile = new System.Windows.Forms.TextBox();
            this.LabelPath = new System.Windows.Forms.Label();
            this.TabControlFixs = new System.Windows.Forms.TabControl();
            this.TabFixQueue = new System.Windows.Forms.TabPage();
            this.CheckedListBoxFixQueue = new System.Windows.Forms.CheckedListBox();
            this.TabFixBase = new System.Windows.Forms.TabPage();
            this.CheckedListBoxFixBase = new System.Windows.Forms.CheckedListBox();
            this.DiscriptionButton = new System.Windows.Forms.Button();
            this.ButtonExecut = new System.Windows.Forms.Button();
            this.GroupBoxLogs = new System.Windows.Forms.GroupBox();
            this.TextBoxLogs = new System.Windows.Forms.TextBox();
            this.ButtonCleanLogs = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.languageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.russiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topMostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changelogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abouteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupBoxPathBase.SuspendLayout();
            this.TabControlFixs.SuspendLayout();
            this.TabFixQueue.SuspendLayout();
            this.TabFixBase.SuspendLayout();
            this.GroupBoxLogs.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxPathBase
            // 
            this.GroupBoxPathBase.Controls.Add(this.ButtonOpenBase);
            this.GroupBoxPathBase.Controls.Add(this.TextBoxPathFile);
            this.GroupBoxPathBase.Controls.Add(this.LabelPath);
            this.GroupBoxPathBase.Location = new System.Drawing.Point(7, 29);
            this.GroupBoxPathBase.Name = "GroupBoxPathBase";
            this.GroupBoxPathBase.Size = new System.Drawing.Size(308, 54);
            this.GroupBoxPathBase.TabIndex = 0;
            this.GroupBoxPathBase.TabStop = false;
            this.GroupBoxPathBase.Text = "Выбор базы фронта entities.sdf";
            // 
            // ButtonOpenBase
            // 
            this.ButtonOpenBase.Location = new System.Drawing.Point(258, 20);
            this.ButtonOpenBase.Name = "ButtonOpenBase";
            this.ButtonOpenBase.Size = new System.Drawing.Size(42, 23);
            this.ButtonOpenBase.TabIndex = 4;
            this.ButtonOpenBase.Text = "Open";
            this.ButtonOpenBase.UseVisualStyleBackColor = true;
            this.ButtonOpenBase.Click += new System.EventHandler(this.ButtonOpenBase_Click);
            // 
            // TextBoxPathFile
            // 
            this.TextBoxPathFile.Location = new System.Drawing.Point(79, 19);
            this.TextBoxPathFile.Name = "TextBoxPathFile";
            this.TextBoxPathFile.Size = new System.Drawing.Size(173, 20);
            this.TextBoxPathFile.TabIndex = 3;
            this.TextBoxPathFile.TextChanged += new System.EventHandler(this.TextPathFile_TextChanged);
            // 
            // LabelPath
            // 
            this.LabelPath.AutoSize = true;
            this.LabelPath.Location = new System.Drawing.Point(6, 23);
            this.LabelPath.Name = "LabelPath";
            this.LabelPath.Size = new System.Drawing.Size(74, 13);
            this.LabelPath.TabIndex = 1;
            this.LabelPath.Text = "Путь к файлу";
            // 
            // TabControlFixs
            // 
            this.TabControlFixs.Controls.Add(this.TabFixQueue);
            this.TabControlFixs.Controls.Add(this.TabFixBase);
            this.TabControlFixs.Location = new System.Drawing.Point(8, 89);
            this.TabControlFixs.Name = "TabControlFixs";
            this.TabControlFixs.SelectedIndex = 0;
            this.TabControlFixs.Size = new System.Drawing.Size(307, 251);
            this.TabControlFixs.TabIndex = 1;
            this.TabControlFixs.SelectedIndexChanged += new System.EventHandler(this.TabControlFixs_SelectedIndexChanged);
            // 
            // TabFixQueue
            // 
            this.TabFixQueue.Controls.Add(this.CheckedListBoxFixQueue);
            this.TabFixQueue.Location = new System.Drawing.Point(4, 22);
            this.TabFixQueue.Name = "TabFixQueue";
            this.TabFixQueue.Padding = new System.Windows.Forms.Padding(3);
            this.TabFixQueue.Size = new System.Drawing.Size(299, 225);
            this.TabFixQueue.TabIndex = 0;
            this.TabFixQueue.Text = "Очередь braratroFront";
            this.TabFixQueue.UseVisualStyleBackColor = true;
            // 
            // CheckedListBoxFixQueue
            // 
            this.CheckedListBoxFixQueue.CheckOnClick = true;
            this.CheckedListBoxFixQueue.FormattingEnabled = true;
            this.CheckedListBoxFixQueue.Location = new System.Drawing.Point(4, 6);
            this.CheckedListBoxFixQueue.Name = "CheckedListBoxFixQueue";
            this.CheckedListBoxFixQueue.Size = new System.Drawing.Size(291, 214);
            this.CheckedListBoxFixQueue.TabIndex = 0;
            this.CheckedListBoxFixQueue.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBoxFixQueue_ItemCheck);
            this.CheckedListBoxFixQueue.SelectedIndexChanged += new System.EventHandler(this.CheckedListBoxFixQueue_SelectedIndexChanged);
            // 
            // TabFixBase
            // 
            this.TabFixBase.Controls.Add(this.CheckedListBoxFixBase);
            this.TabFixBase.Location = new System.Drawing.Point(4, 22);
            this.TabFixBase.Name = "TabFixBase";
            this.TabFixBase.Padding = new System.Windows.Forms.Padding(3);
            this.TabFixBase.Size = new System.Drawing.Size(299, 225);
            this.TabFixBase.TabIndex = 1;
            this.TabFixBase.Text = "База braratroFront";
            this.TabFixBase.UseVisualStyleBackColor = true;
            // 
            // CheckedListBoxFixBase
            // 
            this.CheckedListBoxFixBase.CheckOnClick = true;
            this.CheckedListBoxFixBase.FormattingEnabled = true;
            this.CheckedListBoxFixBase.Location = new System.Drawing.Point(4, 6);
            this.CheckedListBoxFixBase.Name = "CheckedListBoxFixBase";
            this.CheckedListBoxFixBase.Size = new System.Drawing.Size(291, 214);
            this.CheckedListBoxFixBase.TabIndex = 1;
            this.CheckedListBoxFixBase.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBoxFixBase_ItemCheck);
            this.CheckedListBoxFixBase.SelectedIndexChanged += new System.EventHandler(this.CheckedListBoxFixBase_SelectedIndexChanged);
            // 
            // DiscriptionButton
            // 
            this.DiscriptionButton.Location = new System.Drawing.Point(8, 342);
            this.DiscriptionButton.Name = "DiscriptionButton";
            this.DiscriptionButton.Size = new System.Drawing.Size(75, 23);
            this.DiscriptionButton.TabIndex = 2;
            this.DiscriptionButton.Text = "Описание";
            this.DiscriptionButton.UseVisualStyleBackColor = true;
            this.DiscriptionButton.Click += new System.EventHandler(this.DiscriptionButton_Click);
            // 
            // ButtonExecut
            // 
            this.ButtonExecut.Enabled = false;
            this.ButtonExecut.Location = new System.Drawing.Point(89, 342);
            this.ButtonExecut.Name = "ButtonExecut";
            this.ButtonExecut.Size = new System.Drawing.Size(75, 23);
            this.ButtonExecut.TabIndex = 3;
            this.ButtonExecut.Text = "Выполнить";
            this.ButtonExecut.UseVisualStyleBackColor = true;
            this.ButtonExecut.Click += new System.EventHandler(this.ButtonExecut_Click);
            // 
            // GroupBoxLogs
            // 
            this.GroupBoxLogs.Controls.Add(this.TextBoxLogs);
            this.GroupBoxLogs.Location = new System.Drawing.Point(332, 29);
            this.GroupBoxLogs.Name = "GroupBoxLogs";
            this.GroupBoxLogs.Size = new System.Drawing.Size(426, 343);
            this.GroupBoxLogs.TabIndex = 5;
            this.GroupBoxLogs.TabStop = false;
            this.GroupBoxLogs.Text = "Логи программы";
            // 
            // TextBoxLogs
            // 
            this.TextBoxLogs.Location = new System.Drawing.Point(6, 21);
            this.TextBoxLogs.Multiline = true;
            this.TextBoxLogs.Name = "TextBoxLogs";
            this.TextBoxLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBoxLogs.Size = new System.Drawing.Size(410, 286);
            this.TextBoxLogs.TabIndex = 0;
            // 
            // ButtonCleanLogs
            // 
            this.ButtonCleanLogs.Location = new System.Drawing.Point(677, 342);
            this.ButtonCleanLogs.Name = "ButtonCleanLogs";
            this.ButtonCleanLogs.Size = new System.Drawing.Size(75, 23);
            this.ButtonCleanLogs.TabIndex = 1;
            this.ButtonCleanLogs.Text = "Очистить";
            this.ButtonCleanLogs.UseVisualStyleBackColor = true;
            this.ButtonCleanLogs.Click += new System.EventHandler(this.ButtonCleanLogs_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(124, 26);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.languageToolStripMenuItem.Text = "language";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem1,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(764, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // languageToolStripMenuItem1
            // 
            this.languageToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.russiaToolStripMenuItem,
            this.englandToolStripMenuItem});
            this.languageToolStripMenuItem1.Name = "languageToolStripMenuItem1";
            this.languageToolStripMenuItem1.Size = new System.Drawing.Size(71, 20);
            this.languageToolStripMenuItem1.Text = "Language";
            // 
            // russiaToolStripMenuItem
            // 
            this.russiaToolStripMenuItem.Name = "russiaToolStripMenuItem";
            this.russiaToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.russiaToolStripMenuItem.Text = "Russian";
            this.russiaToolStripMenuItem.Click += new System.EventHandler(this.russiaToolStripMenuItem_Click);
            // 
            // englandToolStripMenuItem
            // 
            this.englandToolStripMenuItem.Name = "englandToolStripMenuItem";
            this.englandToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.englandToolStripMenuItem.Text = "English";
            this.englandToolStripMenuItem.Click += new System.EventHandler(this.englandToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topMostToolStripMenuItem,
            this.showLogsToolStripMenuItem,
            this.autoBackupToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.optionsToolStripMenuItem.Text = "Настройки";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // topMostToolStripMenuItem
            // 
            this.topMostToolStripMenuItem.Checked = true;
            this.topMostToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topMostToolStripMenuItem.Name = "topMostToolStripMenuItem";
            this.topMostToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.topMostToolStripMenuItem.Text = "Поверх всех окон";
            this.topMostToolStripMenuItem.Click += new System.EventHandler(this.topMostToolStripMenuItem_Click);
            // 
            // showLogsToolStripMenuItem
            // 
            this.showLogsToolStripMenuItem.Checked = true;
            this.showLogsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLogsToolStripMenuItem.Name = "showLogsToolStripMenuItem";
            this.showLogsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showLogsToolStripMenuItem.Text = "Показать логи";
            this.showLogsToolStripMenuItem.Click += new System.EventHandler(this.showLogsToolStripMenuItem_Click);
            // 
            // autoBackupToolStripMenuItem
            // 
            this.autoBackupToolStripMenuItem.Checked = true;
            this.autoBackupToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoBackupToolStripMenuItem.Name = "autoBackupToolStripMenuItem";
            this.autoBackupToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.autoBackupToolStripMenuItem.Text = "Автобэкап базы";
            this.autoBackupToolStripMenuItem.Click += new System.EventHandler(this.autoBackupToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkUpdateToolStripMenuItem,
            this.changelogToolStripMenuItem,
            this.abouteToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.helpToolStripMenuItem.Text = "Помощь";
            // 
            // checkUpdateToolStripMenuItem
            // 
            this.checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            this.checkUpdateToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.checkUpdateToolStripMenuItem.Text = "Проверить обновление";
            this.checkUpdateToolStripMenuItem.Click += new System.EventHandler(this.CheckUpdateToolStripMenuItem_Click);
            // 
            // changelogToolStripMenuItem
            // 
            this.changelogToolStripMenuItem.Name = "changelogToolStripMenuItem";
            this.changelogToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.changelogToolStripMenuItem.Text = "ChangeLog";
            this.changelogToolStripMenuItem.Click += new System.EventHandler(this.changelogToolStripMenuItem_Click);
            // 
            // abouteToolStripMenuItem
            // 
            this.abouteToolStripMenuItem.Name = "abouteToolStripMenuItem";
            this.abouteToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.abouteToolStripMenuItem.Text = "О программе";
            this.abouteToolStripMenuItem.Click += new System.EventHandler(this.abouteToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(764, 378);
            this.Controls.Add(this.ButtonCleanLogs);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.GroupBoxLogs);
            this.Controls.Add(this.ButtonExecut);
            this.Controls.Add(this.DiscriptionButton);
            this.Controls.Add(this.TabControlFixs);
            this.Controls.Add(this.GroupBoxPathBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrontTools";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.GroupBoxPathBase.ResumeLayout(false);
            this.GroupBoxPathBase.PerformLayout();
            this.TabControlFixs.ResumeLayout(false);
            this.TabFixQueue.ResumeLayout(false);
            this.TabFixBase.ResumeLayout(false);
            this.GroupBoxLogs.ResumeLayout(false);
            this.GroupBoxLogs.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.GroupBox GroupBoxPathBase;
        private System.Windows.Forms.Button ButtonOpenBase;
        private System.Windows.Forms.TextBox TextBoxPathFile;
        private System.Windows.Forms.Label LabelPath;
        private System.Windows.Forms.TabControl TabControlFixs;
        private System.Windows.Forms.TabPage TabFixQueue;
        private System.Windows.Forms.CheckedListBox CheckedListBoxFixQueue;
        private System.Windows.Forms.TabPage TabFixBase;
        private System.Windows.Forms.CheckedListBox CheckedListBoxFixBase;
        private System.Windows.Forms.Button DiscriptionButton;
        private System.Windows.Forms.Button ButtonExecut;
        private System.Windows.Forms.GroupBox GroupBoxLogs;
        private System.Windows.Forms.Button ButtonCleanLogs;
        private System.Windows.Forms.TextBox TextBoxLogs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem russiaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topMostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changelogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abouteToolStripMenuItem;
    }
}
