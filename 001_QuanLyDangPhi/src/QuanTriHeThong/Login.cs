/*
 * Checks a sign-in: users are looked up by exact name through the user service, and the stored
 * password of the first match is compared with the typed one. KiemTraDangNhap is the only place
 * that sets the shared Global.G_NguoiDung and Ok. The sign-in button closes the form only when
 * that check passes; otherwise it shows a message and the form stays open for another try. Cancel,
 * or Escape through CancelButton, closes the form with Ok still false, so callers read Ok once the
 * form has closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// Checks the user name and password against NguoiDung. On success Global.G_NguoiDung is the user
    /// and Ok is true; Cancel leaves Ok false.
    /// </summary>
    public class Login : Form
    {
        /// <summary>
        /// Fetched from Program.ServiceFactory when the form is constructed, so the factory must be
        /// ready before a Login is created.
        /// </summary>
        private Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService _NguoiDungService = Program.ServiceFactory.GetNguoiDungService();

        public bool Ok { get; set; }

        public Login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True, with Global.G_NguoiDung and Ok set, when a user has this name and password.
        /// </summary>
        internal bool KiemTraDangNhap(string tenDangNhap, string matKhau)
        {
            // The three lists run in parallel: entry i of each gives the field, value and operator
            // of one condition, here one exact match on the name.
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("NguoiDungName");
            values.Add(tenDangNhap);
            ops.Add("=");
            List<NguoiDung> lstNguoiDung = _NguoiDungService.List(-1, -1, fields, values, ops);
            // Only the first row is checked, even if several users share the name; the comparison
            // is ordinal and case-sensitive.
            if (lstNguoiDung.Count == 0 || lstNguoiDung[0].MatKhau != matKhau)
                return false;
            Global.G_NguoiDung = lstNguoiDung[0];
            Ok = true;
            return true;
        }

        private void btnDangNhap_Click(object sender, EventArgs e)
        {
            // AcceptButton also routes Enter here.
            if (KiemTraDangNhap(txtTenDangNhap.Text, txtMatKhau.Text))
                this.Close();
            else
                MessageBox.Show("Tên đăng nhập hoặc mật khẩu không đúng", "Thông báo");
        }

        private void btnHuy_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        private Label lblTenDangNhap;
        private Label lblMatKhau;
        internal TextBox txtTenDangNhap;
        internal TextBox txtMatKhau;
        internal Button btnDangNhap;
        private Button btnHuy;

        private void InitializeComponent()
        {
            this.lblTenDangNhap = new System.Windows.Forms.Label();
            this.lblMatKhau = new System.Windows.Forms.Label();
            this.txtTenDangNhap = new System.Windows.Forms.TextBox();
            this.txtMatKhau = new System.Windows.Forms.TextBox();
            this.btnDangNhap = new System.Windows.Forms.Button();
            this.btnHuy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTenDangNhap
            // 
            this.lblTenDangNhap.AutoSize = true;
            this.lblTenDangNhap.Location = new System.Drawing.Point(12, 18);
            this.lblTenDangNhap.Name = "lblTenDangNhap";
            this.lblTenDangNhap.Text = "Tên đăng nhập";
            // 
            // txtTenDangNhap
            // 
            this.txtTenDangNhap.Location = new System.Drawing.Point(110, 15);
            this.txtTenDangNhap.Name = "txtTenDangNhap";
            this.txtTenDangNhap.Size = new System.Drawing.Size(170, 20);
            this.txtTenDangNhap.TabIndex = 0;
            // 
            // lblMatKhau
            // 
            this.lblMatKhau.AutoSize = true;
            this.lblMatKhau.Location = new System.Drawing.Point(12, 48);
            this.lblMatKhau.Name = "lblMatKhau";
            this.lblMatKhau.Text = "Mật khẩu";
            // 
            // txtMatKhau
            // 
            this.txtMatKhau.Location = new System.Drawing.Point(110, 45);
            this.txtMatKhau.Name = "txtMatKhau";
            this.txtMatKhau.PasswordChar = '*';
            this.txtMatKhau.Size = new System.Drawing.Size(170, 20);
            this.txtMatKhau.TabIndex = 1;
            // 
            // btnDangNhap
            // 
            this.btnDangNhap.Location = new System.Drawing.Point(110, 80);
            this.btnDangNhap.Name = "btnDangNhap";
            this.btnDangNhap.Size = new System.Drawing.Size(80, 23);
            this.btnDangNhap.TabIndex = 2;
            this.btnDangNhap.Text = "Đăng nhập";
            this.btnDangNhap.UseVisualStyleBackColor = true;
            this.btnDangNhap.Click += new System.EventHandler(this.btnDangNhap_Click);
            // 
            // btnHuy
            // 
            this.btnHuy.Location = new System.Drawing.Point(200, 80);
            this.btnHuy.Name = "btnHuy";
            this.btnHuy.Size = new System.Drawing.Size(80, 23);
            this.btnHuy.TabIndex = 3;
            this.btnHuy.Text = "Hủy";
            this.btnHuy.UseVisualStyleBackColor = true;
            this.btnHuy.Click += new System.EventHandler(this.btnHuy_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.btnDangNhap;
            this.CancelButton = this.btnHuy;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 115);
            this.Controls.Add(this.lblTenDangNhap);
            this.Controls.Add(this.txtTenDangNhap);
            this.Controls.Add(this.lblMatKhau);
            this.Controls.Add(this.txtMatKhau);
            this.Controls.Add(this.btnDangNhap);
            this.Controls.Add(this.btnHuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Đăng nhập";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
