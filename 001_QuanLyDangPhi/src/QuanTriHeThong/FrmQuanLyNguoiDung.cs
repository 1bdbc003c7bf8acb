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
    public class FrmQuanLyNguoiDung : Form
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService _NguoiDungService = Program.ServiceFactory.GetNguoiDungService();

        private FormStatus status = FormStatus.VIEW;

        public FrmQuanLyNguoiDung()
        {
            InitializeComponent();
            LoadData();
        }

        private NguoiDung NguoiDungHienTai
        {
            get { return dgvNguoiDung.CurrentRow == null ? null : (NguoiDung)dgvNguoiDung.CurrentRow.DataBoundItem; }
        }

        private void LoadData()
        {
            dgvNguoiDung.DataSource = _NguoiDungService.GetAll();
            SetStatus(FormStatus.VIEW);
            HienThi(NguoiDungHienTai);
        }

        private void SetStatus(FormStatus formStatus)
        {
            status = formStatus;
            bool sua = status == FormStatus.ADDNEW || status == FormStatus.UPDATE;
            txtTenDangNhap.ReadOnly = status != FormStatus.ADDNEW;
            txtHoTen.ReadOnly = !sua;
            txtMatKhau.ReadOnly = !sua;
            chkHetHan.Enabled = sua;
            btnLuu.Enabled = sua;
            dgvNguoiDung.Enabled = !sua;
        }

        private void HienThi(NguoiDung nguoiDung)
        {
            txtTenDangNhap.Text = nguoiDung == null ? "" : nguoiDung.NguoiDungName;
            txtHoTen.Text = nguoiDung == null ? "" : nguoiDung.HoTen;
            txtMatKhau.Text = nguoiDung == null ? "" : nguoiDung.MatKhau;
            chkHetHan.Checked = nguoiDung != null && nguoiDung.HetHan;
        }

        /// <summary>
        /// Saves the user being added or edited; returns "" when saved, else the message to show.
        /// </summary>
        internal string Luu()
        {
            NguoiDung nguoiDung;
            if (status == FormStatus.ADDNEW)
            {
                if (txtTenDangNhap.Text.Trim() == "")
                    return "Bạn chưa nhập tên đăng nhập";
                IList fields = new ArrayList();
                IList values = new ArrayList();
                IList ops = new ArrayList();
                fields.Add("NguoiDungName");
                values.Add(txtTenDangNhap.Text.Trim());
                ops.Add("=");
                if (_NguoiDungService.List(-1, -1, fields, values, ops).Count > 0)
                    return "Tên đăng nhập đã tồn tại";
                nguoiDung = new NguoiDung();
                nguoiDung.NguoiDungName = txtTenDangNhap.Text.Trim();
            }
            else
                nguoiDung = NguoiDungHienTai;
            nguoiDung.HoTen = txtHoTen.Text;
            nguoiDung.MatKhau = txtMatKhau.Text;
            nguoiDung.HetHan = chkHetHan.Checked;
            if (status == FormStatus.ADDNEW)
                _NguoiDungService.Save(nguoiDung);
            else
                _NguoiDungService.SaveOrUpdate(nguoiDung);
            LoadData();
            return "";
        }

        internal void Xoa(NguoiDung nguoiDung)
        {
            _NguoiDungService.Delete(nguoiDung);
            LoadData();
        }

        private void dgvNguoiDung_SelectionChanged(object sender, EventArgs e)
        {
            if (status == FormStatus.VIEW)
                HienThi(NguoiDungHienTai);
        }

        private void btnThem_Click(object sender, EventArgs e)
        {
            HienThi(null);
            SetStatus(FormStatus.ADDNEW);
        }

        private void btnSua_Click(object sender, EventArgs e)
        {
            if (NguoiDungHienTai != null)
                SetStatus(FormStatus.UPDATE);
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            if (NguoiDungHienTai != null && MessageBox.Show("Bạn có muốn xóa người dùng " + NguoiDungHienTai.NguoiDungName + "?", "Thông báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                Xoa(NguoiDungHienTai);
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            string thongBao = Luu();
            if (thongBao != "")
                MessageBox.Show(thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        internal DataGridView dgvNguoiDung;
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
        internal Button btnThem;
        internal Button btnSua;
        private Button btnXoa;
        internal Button btnLuu;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.dgvNguoiDung = new System.Windows.Forms.DataGridView();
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
            this.btnThem = new System.Windows.Forms.Button();
            this.btnSua = new System.Windows.Forms.Button();
            this.btnXoa = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNguoiDung)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvNguoiDung
            // 
            this.dgvNguoiDung.AllowUserToAddRows = false;
            this.dgvNguoiDung.AllowUserToDeleteRows = false;
            this.dgvNguoiDung.AutoGenerateColumns = false;
            this.dgvNguoiDung.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTenDangNhap,
            this.colHoTen,
            this.colHetHan});
            this.dgvNguoiDung.Location = new System.Drawing.Point(12, 12);
            this.dgvNguoiDung.MultiSelect = false;
            this.dgvNguoiDung.Name = "dgvNguoiDung";
            this.dgvNguoiDung.ReadOnly = true;
            this.dgvNguoiDung.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNguoiDung.Size = new System.Drawing.Size(460, 200);
            this.dgvNguoiDung.TabIndex = 0;
            this.dgvNguoiDung.SelectionChanged += new System.EventHandler(this.dgvNguoiDung_SelectionChanged);
            // 
            // colTenDangNhap
            // 
            this.colTenDangNhap.DataPropertyName = "NguoiDungName";
            this.colTenDangNhap.HeaderText = "Tên đăng nhập";
            this.colTenDangNhap.Name = "colTenDangNhap";
            this.colTenDangNhap.Width = 140;
            // 
            // colHoTen
            // 
            this.colHoTen.DataPropertyName = "HoTen";
            this.colHoTen.HeaderText = "Họ tên";
            this.colHoTen.Name = "colHoTen";
            this.colHoTen.Width = 200;
            // 
            // colHetHan
            // 
            this.colHetHan.DataPropertyName = "HetHan";
            this.colHetHan.HeaderText = "Hết hạn";
            this.colHetHan.Name = "colHetHan";
            this.colHetHan.Width = 70;
            // 
            // lblTenDangNhap
            // 
            this.lblTenDangNhap.AutoSize = true;
            this.lblTenDangNhap.Location = new System.Drawing.Point(12, 225);
            this.lblTenDangNhap.Name = "lblTenDangNhap";
            this.lblTenDangNhap.Text = "Tên đăng nhập";
            // 
            // txtTenDangNhap
            // 
            this.txtTenDangNhap.Location = new System.Drawing.Point(110, 222);
            this.txtTenDangNhap.MaxLength = 32;
            this.txtTenDangNhap.Name = "txtTenDangNhap";
            this.txtTenDangNhap.Size = new System.Drawing.Size(200, 20);
            this.txtTenDangNhap.TabIndex = 1;
            // 
            // lblHoTen
            // 
            this.lblHoTen.AutoSize = true;
            this.lblHoTen.Location = new System.Drawing.Point(12, 251);
            this.lblHoTen.Name = "lblHoTen";
            this.lblHoTen.Text = "Họ tên";
            // 
            // txtHoTen
            // 
            this.txtHoTen.Location = new System.Drawing.Point(110, 248);
            this.txtHoTen.MaxLength = 64;
            this.txtHoTen.Name = "txtHoTen";
            this.txtHoTen.Size = new System.Drawing.Size(362, 20);
            this.txtHoTen.TabIndex = 2;
            // 
            // lblMatKhau
            // 
            this.lblMatKhau.AutoSize = true;
            this.lblMatKhau.Location = new System.Drawing.Point(12, 277);
            this.lblMatKhau.Name = "lblMatKhau";
            this.lblMatKhau.Text = "Mật khẩu";
            // 
            // txtMatKhau
            // 
            this.txtMatKhau.Location = new System.Drawing.Point(110, 274);
            this.txtMatKhau.MaxLength = 32;
            this.txtMatKhau.Name = "txtMatKhau";
            this.txtMatKhau.PasswordChar = '*';
            this.txtMatKhau.Size = new System.Drawing.Size(200, 20);
            this.txtMatKhau.TabIndex = 3;
            // 
            // chkHetHan
            // 
            this.chkHetHan.AutoSize = true;
            this.chkHetHan.Location = new System.Drawing.Point(330, 276);
            this.chkHetHan.Name = "chkHetHan";
            this.chkHetHan.TabIndex = 4;
            this.chkHetHan.Text = "Hết hạn";
            // 
            // btnThem
            // 
            this.btnThem.Location = new System.Drawing.Point(12, 310);
            this.btnThem.Name = "btnThem";
            this.btnThem.Size = new System.Drawing.Size(80, 23);
            this.btnThem.TabIndex = 5;
            this.btnThem.Text = "Thêm";
            this.btnThem.UseVisualStyleBackColor = true;
            this.btnThem.Click += new System.EventHandler(this.btnThem_Click);
            // 
            // btnSua
            // 
            this.btnSua.Location = new System.Drawing.Point(106, 310);
            this.btnSua.Name = "btnSua";
            this.btnSua.Size = new System.Drawing.Size(80, 23);
            this.btnSua.TabIndex = 6;
            this.btnSua.Text = "Sửa";
            this.btnSua.UseVisualStyleBackColor = true;
            this.btnSua.Click += new System.EventHandler(this.btnSua_Click);
            // 
            // btnXoa
            // 
            this.btnXoa.Location = new System.Drawing.Point(200, 310);
            this.btnXoa.Name = "btnXoa";
            this.btnXoa.Size = new System.Drawing.Size(80, 23);
            this.btnXoa.TabIndex = 7;
            this.btnXoa.Text = "Xóa";
            this.btnXoa.UseVisualStyleBackColor = true;
            this.btnXoa.Click += new System.EventHandler(this.btnXoa_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(294, 310);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(80, 23);
            this.btnLuu.TabIndex = 8;
            this.btnLuu.Text = "Lưu";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(392, 310);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 9;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmQuanLyNguoiDung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 345);
            this.Controls.Add(this.dgvNguoiDung);
            this.Controls.Add(this.lblTenDangNhap);
            this.Controls.Add(this.txtTenDangNhap);
            this.Controls.Add(this.lblHoTen);
            this.Controls.Add(this.txtHoTen);
            this.Controls.Add(this.lblMatKhau);
            this.Controls.Add(this.txtMatKhau);
            this.Controls.Add(this.chkHetHan);
            this.Controls.Add(this.btnThem);
            this.Controls.Add(this.btnSua);
            this.Controls.Add(this.btnXoa);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnDong);
            this.Name = "FrmQuanLyNguoiDung";
            this.Text = "Quản lý người dùng";
            ((System.ComponentModel.ISupportInitialize)(this.dgvNguoiDung)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
