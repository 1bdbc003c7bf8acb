/*
 * Changes the signed-in user's password. DoiMatKhau compares the old entry with
 * Global.G_NguoiDung.MatKhau and the two new entries with each other. Only when both match does it
 * set the new value on that shared object, save it through the user service and set Ok. The click
 * handler either confirms and closes or shows the returned message and stays open.
 */
using System;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// Changes the password of Global.G_NguoiDung: the old one, the new one twice. Ok is true once
    /// saved.
    /// </summary>
    public class FrmThayDoiMatKhau : Form
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService _NguoiDungService = Program.ServiceFactory.GetNguoiDungService();

        public bool Ok { get; set; }

        public FrmThayDoiMatKhau()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the new password; returns "" when saved, else the message to show.
        /// </summary>
        internal string DoiMatKhau(string matKhauCu, string matKhauMoi, string nhapLai)
        {
            // A plain string comparison against the value held in memory, with no trimming.
            if (Global.G_NguoiDung.MatKhau != matKhauCu)
                return "Mật khẩu cũ không đúng";
            // Only equality is checked, so two matching empty entries also pass.
            if (matKhauMoi != nhapLai)
                return "Mật khẩu mới nhập lại không khớp";
            // The shared object is changed before SaveOrUpdate runs, so if saving throws,
            // G_NguoiDung already holds the new value while Ok stays false.
            Global.G_NguoiDung.MatKhau = matKhauMoi;
            _NguoiDungService.SaveOrUpdate(Global.G_NguoiDung);
            Ok = true;
            return "";
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            string thongBao = DoiMatKhau(txtMatKhauCu.Text, txtMatKhauMoi.Text, txtNhapLai.Text);
            // The form stays open on error so the user can correct the entries.
            if (thongBao == "")
            {
                MessageBox.Show("Đã thay đổi mật khẩu", "Thông báo");
                this.Close();
            }
            else
                MessageBox.Show(thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        private Label lblMatKhauCu;
        private Label lblMatKhauMoi;
        private Label lblNhapLai;
        private TextBox txtMatKhauCu;
        private TextBox txtMatKhauMoi;
        private TextBox txtNhapLai;
        private Button btnLuu;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.lblMatKhauCu = new System.Windows.Forms.Label();
            this.lblMatKhauMoi = new System.Windows.Forms.Label();
            this.lblNhapLai = new System.Windows.Forms.Label();
            this.txtMatKhauCu = new System.Windows.Forms.TextBox();
            this.txtMatKhauMoi = new System.Windows.Forms.TextBox();
            this.txtNhapLai = new System.Windows.Forms.TextBox();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMatKhauCu
            // 
            this.lblMatKhauCu.AutoSize = true;
            this.lblMatKhauCu.Location = new System.Drawing.Point(12, 18);
            this.lblMatKhauCu.Name = "lblMatKhauCu";
            this.lblMatKhauCu.Text = "Mật khẩu cũ";
            // 
            // txtMatKhauCu
            // 
            this.txtMatKhauCu.Location = new System.Drawing.Point(130, 15);
            this.txtMatKhauCu.Name = "txtMatKhauCu";
            this.txtMatKhauCu.PasswordChar = '*';
            this.txtMatKhauCu.Size = new System.Drawing.Size(170, 20);
            this.txtMatKhauCu.TabIndex = 0;
            // 
            // lblMatKhauMoi
            // 
            this.lblMatKhauMoi.AutoSize = true;
            this.lblMatKhauMoi.Location = new System.Drawing.Point(12, 48);
            this.lblMatKhauMoi.Name = "lblMatKhauMoi";
            this.lblMatKhauMoi.Text = "Mật khẩu mới";
            // 
            // txtMatKhauMoi
            // 
            this.txtMatKhauMoi.Location = new System.Drawing.Point(130, 45);
            this.txtMatKhauMoi.MaxLength = 32;
            this.txtMatKhauMoi.Name = "txtMatKhauMoi";
            this.txtMatKhauMoi.PasswordChar = '*';
            this.txtMatKhauMoi.Size = new System.Drawing.Size(170, 20);
            this.txtMatKhauMoi.TabIndex = 1;
            // 
            // lblNhapLai
            // 
            this.lblNhapLai.AutoSize = true;
            this.lblNhapLai.Location = new System.Drawing.Point(12, 78);
            this.lblNhapLai.Name = "lblNhapLai";
            this.lblNhapLai.Text = "Nhập lại mật khẩu mới";
            // 
            // txtNhapLai
            // 
            this.txtNhapLai.Location = new System.Drawing.Point(130, 75);
            this.txtNhapLai.MaxLength = 32;
            this.txtNhapLai.Name = "txtNhapLai";
            this.txtNhapLai.PasswordChar = '*';
            this.txtNhapLai.Size = new System.Drawing.Size(170, 20);
            this.txtNhapLai.TabIndex = 2;
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(130, 110);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(80, 23);
            this.btnLuu.TabIndex = 3;
            this.btnLuu.Text = "Lưu";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(220, 110);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 4;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmThayDoiMatKhau
            // 
            this.AcceptButton = this.btnLuu;
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 145);
            this.Controls.Add(this.lblMatKhauCu);
            this.Controls.Add(this.txtMatKhauCu);
            this.Controls.Add(this.lblMatKhauMoi);
            this.Controls.Add(this.txtMatKhauMoi);
            this.Controls.Add(this.lblNhapLai);
            this.Controls.Add(this.txtNhapLai);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmThayDoiMatKhau";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thay đổi mật khẩu";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
