namespace dordeRa.Forms
{
    partial class FormChangeDate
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.LabelOldDate = new System.Windows.Forms.Label();
            this.TextBoxOldDate = new System.Windows.Forms.TextBox();
            this.LabelNewDate = new System.Windows.Forms.Label();
            this.TextBoxNewDate = new System.Windows.Forms.TextBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelOldDate
            // 
            this.LabelOldDate.AutoSize = true;
            this.LabelOldDate.Location = new System.Drawing.Point(12, 9);
            this.LabelOldDate.Name = "LabelOldDate";
            this.LabelOldDate.Size = new System.Drawing.Size(0, 13);
            this.LabelOldDate.TabIndex = 0;
            // 
            // TextBoxOldDate
            // 
            this.TextBoxOldDate.Location = new System.Drawing.Point(12, 28);
            this.TextBoxOldDate.Name = "TextBoxOldDate";
            this.TextBoxOldDate.Size = new System.Drawing.Size(300, 20);
            this.TextBoxOldDate.TabIndex = 1;
            // 
            // LabelNewDate
            // 
            this.LabelNewDate.AutoSize = true;
            this.LabelNewDate.Location = new System.Drawing.Point(12, 57);
            this.LabelNewDate.Name = "LabelNewDate";
            this.LabelNewDate.Size = new System.Drawing.Size(0, 13);
            this.LabelNewDate.TabIndex = 2;
            // 
            // TextBoxNewDate
            // 
            this.TextBoxNewDate.Location = new System.Drawing.Point(12, 76);
            this.TextBoxNewDate.Name = "TextBoxNewDate";
            this.TextBoxNewDate.Size = new System.Drawing.Size(300, 20);
            this.TextBoxNewDate.TabIndex = 3;
            // 
            // ButtonOk
            // 
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(156, 109);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 4;
            this.ButtonOk.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(237, 109);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // FormChangeDate
            // 
            this.AcceptButton = this.ButtonOk;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(324, 144);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.TextBoxOldDate);
            this.Controls.Add(this.LabelOldDate);
            this.Controls.Add(this.TextBoxNewDate);
            this.Controls.Add(this.LabelNewDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangeDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label LabelOldDate;
        public System.Windows.Forms.TextBox TextBoxOldDate;
        private System.Windows.Forms.Label LabelNewDate;
        public System.Windows.Forms.TextBox TextBoxNewDate;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
