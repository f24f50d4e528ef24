namespace dordeRa.Forms
{
    partial class FormGetGUID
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
            this.LabelGetGUID = new System.Windows.Forms.Label();
            this.TextBoxGetGUID = new System.Windows.Forms.TextBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelGetGUID
            // 
            this.LabelGetGUID.AutoSize = true;
            this.LabelGetGUID.Location = new System.Drawing.Point(12, 9);
            this.LabelGetGUID.Name = "LabelGetGUID";
            this.LabelGetGUID.Size = new System.Drawing.Size(0, 13);
            this.LabelGetGUID.TabIndex = 0;
            // 
            // TextBoxGetGUID
            // 
            this.TextBoxGetGUID.Location = new System.Drawing.Point(12, 28);
            this.TextBoxGetGUID.Name = "TextBoxGetGUID";
            this.TextBoxGetGUID.Size = new System.Drawing.Size(300, 20);
            this.TextBoxGetGUID.TabIndex = 1;
            // 
            // ButtonOk
            // 
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(156, 61);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 2;
            this.ButtonOk.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(237, 61);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // FormGetGUID
            // 
            this.AcceptButton = this.ButtonOk;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(324, 96);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.TextBoxGetGUID);
            this.Controls.Add(this.LabelGetGUID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGetGUID";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label LabelGetGUID;
        public System.Windows.Forms.TextBox TextBoxGetGUID;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
