namespace dordeRa.Forms
{
    partial class FormGetOldAndNewNumbers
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
            this.LabelOldNumber = new System.Windows.Forms.Label();
            this.TextBoxOldNumber = new System.Windows.Forms.TextBox();
            this.LabelNewNumber = new System.Windows.Forms.Label();
            this.TextBoxNewNumber = new System.Windows.Forms.TextBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelOldNumber
            // 
            this.LabelOldNumber.AutoSize = true;
            this.LabelOldNumber.Location = new System.Drawing.Point(12, 9);
            this.LabelOldNumber.Name = "LabelOldNumber";
            this.LabelOldNumber.Size = new System.Drawing.Size(0, 13);
            this.LabelOldNumber.TabIndex = 0;
            // 
            // TextBoxOldNumber
            // 
            this.TextBoxOldNumber.Location = new System.Drawing.Point(12, 28);
            this.TextBoxOldNumber.Name = "TextBoxOldNumber";
            this.TextBoxOldNumber.Size = new System.Drawing.Size(300, 20);
            this.TextBoxOldNumber.TabIndex = 1;
            // 
            // LabelNewNumber
            // 
            this.LabelNewNumber.AutoSize = true;
            this.LabelNewNumber.Location = new System.Drawing.Point(12, 57);
            this.LabelNewNumber.Name = "LabelNewNumber";
            this.LabelNewNumber.Size = new System.Drawing.Size(0, 13);
            this.LabelNewNumber.TabIndex = 2;
            // 
            // TextBoxNewNumber
            // 
            this.TextBoxNewNumber.Location = new System.Drawing.Point(12, 76);
            this.TextBoxNewNumber.Name = "TextBoxNewNumber";
            this.TextBoxNewNumber.Size = new System.Drawing.Size(300, 20);
            this.TextBoxNewNumber.TabIndex = 3;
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
            // FormGetOldAndNewNumbers
            // 
            this.AcceptButton = this.ButtonOk;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(324, 144);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.TextBoxOldNumber);
            this.Controls.Add(this.LabelOldNumber);
            this.Controls.Add(this.TextBoxNewNumber);
            this.Controls.Add(this.LabelNewNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGetOldAndNewNumbers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label LabelOldNumber;
        public System.Windows.Forms.TextBox TextBoxOldNumber;
        private System.Windows.Forms.Label LabelNewNumber;
        public System.Windows.Forms.TextBox TextBoxNewNumber;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
