/*
 * Lists all NguoiDung rows and lets users be added, edited and deleted, through the hooks of
 * FrmCapNhatDanhSach. TrangThai decides the path for the user name. On ADDNEW, GhiVao takes the
 * trimmed name and LuuVaoCSDL inserts it with Save. Otherwise the name box is read-only, the name
 * is left unchanged, and SaveOrUpdate is used. KiemTra checks for an empty or duplicate name only
 * for a new user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// The users (NguoiDung): list, add, edit, delete. The user name is the key, so it is fixed once
    /// saved.
    /// </summary>
    public class FrmQuanLyNguoiDung : FrmCapNhatDanhSach<NguoiDung>
    {
        /// <summary>
        /// The same instance is set as the base form's Service.
        /// </summary>
        private Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService _NguoiDungService = Program.ServiceFactory.GetNguoiDungService();

        public FrmQuanLyNguoiDung()
        {
            Service = _NguoiDungService;
            InitializeComponent();
        }

        protected override List<NguoiDung> LayDanhSach()
        {
            // Every user is listed, with no filter.
            return _NguoiDungService.GetAll();
        }

        protected override object[] DongHienThi(NguoiDung nguoiDung)
        {
            return new object[] { nguoiDung.NguoiDungName, nguoiDung.HoTen, nguoiDung.HetHan };
        }

        /// <summary>The user name can be typed only for a new user.</summary>
        protected override void HienThi(NguoiDung nguoiDung)
        {
            txtTenDangNhap.ReadOnly = nguoiDung != null;
            // For a new user every field starts empty and HetHan starts unchecked.
            txtTenDangNhap.Text = nguoiDung == null ? "" : nguoiDung.NguoiDungName;
            txtHoTen.Text = nguoiDung == null ? "" : nguoiDung.HoTen;
            txtMatKhau.Text = nguoiDung == null ? "" : nguoiDung.MatKhau;
            chkHetHan.Checked = nguoiDung != null && nguoiDung.HetHan;
        }

        /// <summary>A new user needs a name no other user has.</summary>
        protected override string KiemTra(NguoiDung nguoiDung)
        {
            // An existing user always passes, since the name cannot be changed and the other
            // fields have no checks.
            if (nguoiDung != null)
                return "";
            if (txtTenDangNhap.Text.Trim() == "")
                return "Bạn chưa nhập tên đăng nhập";
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("NguoiDungName");
            values.Add(txtTenDangNhap.Text.Trim());
            ops.Add("=");
            // The duplicate check looks for an exact match on the trimmed name. GhiVao saves the
            // same trimmed text, so "an " and "an" count as one name.
            if (_NguoiDungService.List(-1, -1, fields, values, ops).Count > 0)
                return "Tên đăng nhập đã tồn tại";
            return "";
        }

        protected override void GhiVao(NguoiDung nguoiDung)
        {
            // On an edit the stored key is never overwritten, even if the box text differs.
            if (TrangThai == FormStatus.ADDNEW)
                nguoiDung.NguoiDungName = txtTenDangNhap.Text.Trim();
            nguoiDung.HoTen = txtHoTen.Text;
            nguoiDung.MatKhau = txtMatKhau.Text;
            nguoiDung.HetHan = chkHetHan.Checked;
        }

        /// <summary>The name is the key (assigned), so a new user is inserted, not looked up.</summary>
        protected override void LuuVaoCSDL(NguoiDung nguoiDung)
        {
            // An edit goes through SaveOrUpdate on the loaded object.
            if (TrangThai == FormStatus.ADDNEW)
                _NguoiDungService.Save(nguoiDung);
            else
                _NguoiDungService.SaveOrUpdate(nguoiDung);
        }

        protected override string CauHoiXoa(NguoiDung nguoiDung)
        {
            // The delete prompt names the user, for example "Bạn có muốn xóa người dùng an?".
            return "Bạn có muốn xóa người dùng " + nguoiDung.NguoiDungName + "?";
        }

        #region Designer Code
        private DataGridViewTextBoxColumn colTenDangNhap;
        private DataGridViewTextBoxColumn colHoTen;
        private DataGridViewCheckBoxColumn colHetHan;
        private Label lblTenDangNhap;
        private Label lblHoTen;
        private Label lblMatKhau;
        internal TextBox txtTenDangNhap;
        internal TextBox txtHoTen;
        internal TextBox txtMatKhau;
        internal CheckBox chkHetHan;

        private void InitializeComponent()
        {
            this.colTenDangNhap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHoTen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHetHan = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblTenDangNhap = new System.Windows.Forms.Label();
            this.lblHoTen = new System.Windows.Forms.Label();
            this.lblMatKhau = new System.Windows.Forms.Label();
            this.txtTenDangNhap = new System.Windows.Forms.TextBox();
            this.txtHoTen = new System.Windows.Forms.TextBox();
            this.txtMatKhau = new System.Windows.Forms.TextBox();
            this.chkHetHan = new System.Windows.Forms.CheckBox();
            this.grbThongTin.SuspendLayout();
            this.SuspendLayout();
            // 
            // colTenDangNhap
            // 
            this.colTenDangNhap.FillWeight = 35F;
            this.colTenDangNhap.HeaderText = "Tên đăng nhập";
            this.colTenDangNhap.Name = "colTenDangNhap";
            // 
            // colHoTen
            // 
            this.colHoTen.FillWeight = 50F;
            this.colHoTen.HeaderText = "Họ tên";
            this.colHoTen.Name = "colHoTen";
            // 
            // colHetHan
            // 
            this.colHetHan.FillWeight = 15F;
            this.colHetHan.HeaderText = "Hết hạn";
            this.colHetHan.Name = "colHetHan";
            this.dgvDanhSach.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTenDangNhap,
            this.colHoTen,
            this.colHetHan});
            // 
            // lblTenDangNhap
            // 
            this.lblTenDangNhap.AutoSize = true;
            this.lblTenDangNhap.Location = new System.Drawing.Point(15, 28);
            this.lblTenDangNhap.Name = "lblTenDangNhap";
            this.lblTenDangNhap.Text = "Tên đăng nhập";
            // 
            // txtTenDangNhap
            // 
            this.txtTenDangNhap.Location = new System.Drawing.Point(110, 25);
            this.txtTenDangNhap.MaxLength = 32;
            this.txtTenDangNhap.Name = "txtTenDangNhap";
            this.txtTenDangNhap.Size = new System.Drawing.Size(200, 20);
            this.txtTenDangNhap.TabIndex = 0;
            // 
            // lblHoTen
            // 
            this.lblHoTen.AutoSize = true;
            this.lblHoTen.Location = new System.Drawing.Point(15, 58);
            this.lblHoTen.Name = "lblHoTen";
            this.lblHoTen.Text = "Họ tên";
            // 
            // txtHoTen
            // 
            this.txtHoTen.Location = new System.Drawing.Point(110, 55);
            this.txtHoTen.MaxLength = 64;
            this.txtHoTen.Name = "txtHoTen";
            this.txtHoTen.Size = new System.Drawing.Size(490, 20);
            this.txtHoTen.TabIndex = 1;
            // 
            // lblMatKhau
            // 
            this.lblMatKhau.AutoSize = true;
            this.lblMatKhau.Location = new System.Drawing.Point(15, 88);
            this.lblMatKhau.Name = "lblMatKhau";
            this.lblMatKhau.Text = "Mật khẩu";
            // 
            // txtMatKhau
            // 
            this.txtMatKhau.Location = new System.Drawing.Point(110, 85);
            this.txtMatKhau.MaxLength = 32;
            this.txtMatKhau.Name = "txtMatKhau";
            this.txtMatKhau.PasswordChar = '*';
            this.txtMatKhau.Size = new System.Drawing.Size(200, 20);
            this.txtMatKhau.TabIndex = 2;
            // 
            // chkHetHan
            // 
            this.chkHetHan.AutoSize = true;
            this.chkHetHan.Location = new System.Drawing.Point(330, 87);
            this.chkHetHan.Name = "chkHetHan";
            this.chkHetHan.TabIndex = 3;
            this.chkHetHan.Text = "Hết hạn";
            // 
            // grbThongTin
            // 
            this.grbThongTin.Controls.Add(this.lblTenDangNhap);
            this.grbThongTin.Controls.Add(this.txtTenDangNhap);
            this.grbThongTin.Controls.Add(this.lblHoTen);
            this.grbThongTin.Controls.Add(this.txtHoTen);
            this.grbThongTin.Controls.Add(this.lblMatKhau);
            this.grbThongTin.Controls.Add(this.txtMatKhau);
            this.grbThongTin.Controls.Add(this.chkHetHan);
            // 
            // FrmQuanLyNguoiDung
            // 
            this.Name = "FrmQuanLyNguoiDung";
            this.Text = "Quản lý người dùng";
            this.grbThongTin.ResumeLayout(false);
            this.grbThongTin.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
