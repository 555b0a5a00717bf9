namespace TextEditor
{
    partial class SkinPicker
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(260, 160);
            this.listBox1.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(197, 180);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            // 
            // SkinPicker
            // 
            this.AcceptButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(284, 215);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btn_OK);
            this.Name = "SkinPicker";
            this.Text = "Choose a skin";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btn_OK;
    }
}
