namespace Translator
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.cmb1 = new System.Windows.Forms.ComboBox();
            this.cmbBoxEX = new Translator.ComboBoxEX();
            this.btnTranslate = new System.Windows.Forms.Button();
            this.txtBoxEX = new Translator.TextBoxMemLog();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmb1
            // 
            this.cmb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb1.Items.AddRange(new object[] {
            "Google",
            "Yahoo",
            "Nifty",
            "LiveDoor"});
            this.cmb1.Location = new System.Drawing.Point(12, 12);
            this.cmb1.Name = "cmb1";
            this.cmb1.Size = new System.Drawing.Size(100, 20);
            this.cmb1.TabIndex = 0;
            // 
            // cmbBoxEX
            // 
            this.cmbBoxEX.Location = new System.Drawing.Point(118, 12);
            this.cmbBoxEX.MaxItemLogCount = 20;
            this.cmbBoxEX.Name = "cmbBoxEX";
            this.cmbBoxEX.Size = new System.Drawing.Size(273, 20);
            this.cmbBoxEX.TabIndex = 1;
            // 
            // btnTranslate
            // 
            this.btnTranslate.Location = new System.Drawing.Point(397, 10);
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new System.Drawing.Size(75, 23);
            this.btnTranslate.TabIndex = 2;
            this.btnTranslate.Text = "翻訳";
            this.btnTranslate.Click += new System.EventHandler(this.btnTranslate_Click);
            // 
            // txtBoxEX
            // 
            this.txtBoxEX.Location = new System.Drawing.Point(12, 39);
            this.txtBoxEX.MaxItemLogCount = 20;
            this.txtBoxEX.Multiline = true;
            this.txtBoxEX.Name = "txtBoxEX";
            this.txtBoxEX.ReadOnly = true;
            this.txtBoxEX.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxEX.Size = new System.Drawing.Size(460, 180);
            this.txtBoxEX.TabIndex = 3;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(316, 226);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "<";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnForward
            // 
            this.btnForward.Location = new System.Drawing.Point(397, 226);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(75, 23);
            this.btnForward.TabIndex = 5;
            this.btnForward.Text = ">";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.cmb1);
            this.Controls.Add(this.cmbBoxEX);
            this.Controls.Add(this.btnTranslate);
            this.Controls.Add(this.txtBoxEX);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnForward);
            this.Name = "Form1";
            this.Text = "Translator";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.ComboBox cmb1;
        internal Translator.ComboBoxEX cmbBoxEX;
        internal System.Windows.Forms.Button btnTranslate;
        internal Translator.TextBoxMemLog txtBoxEX;
        internal System.Windows.Forms.Button btnBack;
        internal System.Windows.Forms.Button btnForward;
    }
}
