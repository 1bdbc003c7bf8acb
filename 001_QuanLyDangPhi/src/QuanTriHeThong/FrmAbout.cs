/*
 * Shows a fixed-size dialog with the program title and the version number of the executing
 * assembly. Its single button closes it, and that button is both the accept and the cancel button,
 * so Enter and Esc close it too.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// The program name and version.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            lblPhienBan.Text = "Phiên bản: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        private Label lblTen;
        internal Label lblPhienBan;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.lblTen = new System.Windows.Forms.Label();
            this.lblPhienBan = new System.Windows.Forms.Label();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTen
            // 
            this.lblTen.AutoSize = true;
            this.lblTen.Font = new System.Drawing.Font(this.Font.FontFamily, 11F, System.Drawing.FontStyle.Bold);
            this.lblTen.Location = new System.Drawing.Point(12, 15);
            this.lblTen.Name = "lblTen";
            this.lblTen.Text = "Phần mềm quản lý Đảng phí";
            // 
            // lblPhienBan
            // 
            this.lblPhienBan.AutoSize = true;
            this.lblPhienBan.Location = new System.Drawing.Point(12, 45);
            this.lblPhienBan.Name = "lblPhienBan";
            this.lblPhienBan.Text = "Phiên bản: ";
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(200, 75);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 0;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.btnDong;
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 110);
            this.Controls.Add(this.lblTen);
            this.Controls.Add(this.lblPhienBan);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
