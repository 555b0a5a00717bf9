namespace DefaultSkin
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btn_Open = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_SaveAs = new System.Windows.Forms.Button();
            this.btn_ChangeColor = new System.Windows.Forms.Button();
            this.rtb_Text = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // btn_Open
            // 
            this.btn_Open.Location = new System.Drawing.Point(12, 12);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(90, 23);
            this.btn_Open.TabIndex = 0;
            this.btn_Open.Text = "Open";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(108, 12);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(90, 23);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Text = "Save";
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.Location = new System.Drawing.Point(204, 12);
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(90, 23);
            this.btn_SaveAs.TabIndex = 2;
            this.btn_SaveAs.Text = "Save As";
            // 
            // btn_ChangeColor
            // 
            this.btn_ChangeColor.Location = new System.Drawing.Point(300, 12);
            this.btn_ChangeColor.Name = "btn_ChangeColor";
            this.btn_ChangeColor.Size = new System.Drawing.Size(90, 23);
            this.btn_ChangeColor.TabIndex = 3;
            this.btn_ChangeColor.Text = "Change colour";
            // 
            // rtb_Text
            // 
            this.rtb_Text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_Text.Location = new System.Drawing.Point(12, 41);
            this.rtb_Text.Name = "rtb_Text";
            this.rtb_Text.Size = new System.Drawing.Size(560, 308);
            this.rtb_Text.TabIndex = 4;
            this.rtb_Text.Text = "";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.btn_Open);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_SaveAs);
            this.Controls.Add(this.btn_ChangeColor);
            this.Controls.Add(this.rtb_Text);
            this.Name = "MainForm";
            this.Text = "Text Editor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn_Open;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_SaveAs;
        private System.Windows.Forms.Button btn_ChangeColor;
        private System.Windows.Forms.RichTextBox rtb_Text;
    }
}
