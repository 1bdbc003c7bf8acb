/*
 * Shows the current unit's name and the stored expiry date. When the user enters a code, DangKy
 * sends it with the unit's MaDangBo to BanQuyenService and returns the message to show. Only a
 * code the service accepts stores the returned NgayHetHan, in Info and the table, in Global and on
 * the label.
 */
using System;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// Licence registration: shows the unit and the expiry date and sends a registration code to the
    /// licence service. Only a code the service accepts gives a new expiry date (NgayHetHan).
    /// </summary>
    public class FrmDKBanQuyen : Form
    {
        private BanQuyen.Service.BanQuyenService _BanQuyenService = new BanQuyen.Service.BanQuyenService();

        public FrmDKBanQuyen()
        {
            InitializeComponent();
            lblDonVi.Text = "Đơn vị: " + (Global.G_DangBo == null ? "" : Global.G_DangBo.TenDangBo);
            lblNgayHetHan.Text = "Ngày hết hạn: " + new Util().ReadNgayHetHan("NgayHetHan");
        }

        /// <summary>
        /// Sends the code; returns the message to show.
        /// </summary>
        internal string DangKy(string maDangKy)
        {
            string ngayHetHan;
            // With no unit loaded, an empty unit code is sent.
            string maDonVi = Global.G_DangBo == null ? "" : Global.G_DangBo.MaDangBo;
            // A refused code stores nothing, and the ngayHetHan it returns is ignored.
            if (!_BanQuyenService.DangKy(maDonVi, maDangKy, out ngayHetHan))
                return "Mã đăng ký không được chấp nhận, chưa đăng ký được bản quyền";
            // The new date is written to storage first, then to Global.NgayHetHan for the running
            // program, and then to the label.
            new Util().WriteInfoAndTable("NgayHetHan", ngayHetHan);
            Global.NgayHetHan = ngayHetHan;
            lblNgayHetHan.Text = "Ngày hết hạn: " + ngayHetHan;
            return "Đăng ký bản quyền thành công";
        }

        private void btnDangKy_Click(object sender, EventArgs e)
        {
            MessageBox.Show(DangKy(txtMaDangKy.Text), "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        internal Label lblDonVi;
        internal Label lblNgayHetHan;
        private Label lblMaDangKy;
        internal TextBox txtMaDangKy;
        private Button btnDangKy;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.lblDonVi = new System.Windows.Forms.Label();
            this.lblNgayHetHan = new System.Windows.Forms.Label();
            this.lblMaDangKy = new System.Windows.Forms.Label();
            this.txtMaDangKy = new System.Windows.Forms.TextBox();
            this.btnDangKy = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDonVi
            // 
            this.lblDonVi.AutoSize = true;
            this.lblDonVi.Location = new System.Drawing.Point(12, 15);
            this.lblDonVi.Name = "lblDonVi";
            this.lblDonVi.Text = "Đơn vị: ";
            // 
            // lblNgayHetHan
            // 
            this.lblNgayHetHan.AutoSize = true;
            this.lblNgayHetHan.Location = new System.Drawing.Point(12, 40);
            this.lblNgayHetHan.Name = "lblNgayHetHan";
            this.lblNgayHetHan.Text = "Ngày hết hạn: ";
            // 
            // lblMaDangKy
            // 
            this.lblMaDangKy.AutoSize = true;
            this.lblMaDangKy.Location = new System.Drawing.Point(12, 68);
            this.lblMaDangKy.Name = "lblMaDangKy";
            this.lblMaDangKy.Text = "Mã đăng ký";
            // 
            // txtMaDangKy
            // 
            this.txtMaDangKy.Location = new System.Drawing.Point(100, 65);
            this.txtMaDangKy.Name = "txtMaDangKy";
            this.txtMaDangKy.Size = new System.Drawing.Size(280, 20);
            this.txtMaDangKy.TabIndex = 0;
            // 
            // btnDangKy
            // 
            this.btnDangKy.Location = new System.Drawing.Point(214, 98);
            this.btnDangKy.Name = "btnDangKy";
            this.btnDangKy.Size = new System.Drawing.Size(80, 23);
            this.btnDangKy.TabIndex = 1;
            this.btnDangKy.Text = "Đăng ký";
            this.btnDangKy.UseVisualStyleBackColor = true;
            this.btnDangKy.Click += new System.EventHandler(this.btnDangKy_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(300, 98);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 2;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmDKBanQuyen
            // 
            this.AcceptButton = this.btnDangKy;
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 135);
            this.Controls.Add(this.lblDonVi);
            this.Controls.Add(this.lblNgayHetHan);
            this.Controls.Add(this.lblMaDangKy);
            this.Controls.Add(this.txtMaDangKy);
            this.Controls.Add(this.btnDangKy);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDKBanQuyen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Đăng ký bản quyền";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
