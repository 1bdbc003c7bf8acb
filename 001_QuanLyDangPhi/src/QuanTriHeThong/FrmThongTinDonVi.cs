using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// The units (DangBo): list, add, edit, delete, and the choice of the unit in use (DonviID in
    /// Info.xml and the Info table). ThayDoiThongTin is true once anything was saved; XoaDonViSuDung
    /// once the unit in use was deleted.
    /// </summary>
    public class FrmThongTinDonVi : Form
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        private Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService _DanhMucService = Program.ServiceFactory.GetDanhMucService();

        private FormStatus status = FormStatus.VIEW;

        public bool ThayDoiThongTin { get; set; }

        public bool XoaDonViSuDung { get; set; }

        public FrmThongTinDonVi()
        {
            InitializeComponent();
            cboCap.DataSource = DanhMuc(1);
            cboLoaiDangBo.DataSource = DanhMuc(2);
            LoadData();
        }

        private List<DanhMuc> DanhMuc(int kieuDanhMuc)
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("KieuDanhMuc");
            values.Add(kieuDanhMuc);
            ops.Add("=");
            return _DanhMucService.List(-1, -1, fields, values, ops, new AlleFen.Framework.Entities.Order("GiaTri", true));
        }

        private DangBo DangBoHienTai
        {
            get { return dgvDangBo.CurrentRow == null ? null : (DangBo)dgvDangBo.CurrentRow.DataBoundItem; }
        }

        private int DonViSuDung
        {
            get
            {
                int donViId;
                Int32.TryParse(new Util().ReadInfo(), out donViId);
                return donViId;
            }
        }

        private void LoadData()
        {
            List<DangBo> lstDangBo = _DangBoService.GetAll();
            List<DangBo> lstCapTren = new List<DangBo>(lstDangBo);
            lstCapTren.Insert(0, new DangBo());
            cboDangBoCapTren.DataSource = lstCapTren;
            dgvDangBo.DataSource = lstDangBo;
            lblDonViSuDung.Text = "Đơn vị đang sử dụng: ";
            int donViSuDung = DonViSuDung;
            foreach (DangBo dangBo in lstDangBo)
                if (dangBo.DangBoId == donViSuDung)
                    lblDonViSuDung.Text += dangBo.TenDangBo;
            SetStatus(FormStatus.VIEW);
            HienThi(DangBoHienTai);
        }

        private void SetStatus(FormStatus formStatus)
        {
            status = formStatus;
            bool sua = status == FormStatus.ADDNEW || status == FormStatus.UPDATE;
            foreach (Control control in new Control[] { txtMaDangBo, txtKyHieu, txtTenDangBo, txtTenDangBoCapTren, txtPhanTram, txtDiaChi, cboCap, cboLoaiDangBo, cboDangBoCapTren })
                control.Enabled = sua;
            btnLuu.Enabled = sua;
            dgvDangBo.Enabled = !sua;
        }

        private void HienThi(DangBo dangBo)
        {
            if (dangBo == null)
                dangBo = new DangBo();
            txtMaDangBo.Text = dangBo.MaDangBo;
            txtKyHieu.Text = dangBo.KyHieu;
            txtTenDangBo.Text = dangBo.TenDangBo;
            txtTenDangBoCapTren.Text = dangBo.TenDangBoCapTren;
            txtPhanTram.Text = dangBo.PhanTram.ToString();
            txtDiaChi.Text = dangBo.DiaChi;
            cboCap.SelectedValue = dangBo.Cap;
            cboLoaiDangBo.SelectedValue = dangBo.LoaiDangBo;
            cboDangBoCapTren.SelectedValue = dangBo.DangBoCapTrenId;
        }

        /// <summary>
        /// Saves the unit being added or edited; returns "" when saved, else the message to show.
        /// </summary>
        internal string Luu()
        {
            if (txtTenDangBo.Text.Trim() == "")
                return "Bạn chưa nhập tên đảng bộ";
            DangBo dangBo = status == FormStatus.ADDNEW ? new DangBo() : DangBoHienTai;
            dangBo.MaDangBo = txtMaDangBo.Text;
            dangBo.KyHieu = txtKyHieu.Text;
            dangBo.TenDangBo = txtTenDangBo.Text;
            dangBo.TenDangBoCapTren = txtTenDangBoCapTren.Text;
            dangBo.PhanTram = txtPhanTram.Text == "" ? 0 : decimal.Parse(txtPhanTram.Text);
            dangBo.DiaChi = txtDiaChi.Text;
            dangBo.Cap = cboCap.SelectedValue == null ? 0 : (int)cboCap.SelectedValue;
            dangBo.LoaiDangBo = cboLoaiDangBo.SelectedValue == null ? 0 : (int)cboLoaiDangBo.SelectedValue;
            dangBo.DangBoCapTrenId = cboDangBoCapTren.SelectedValue == null ? 0 : (int)cboDangBoCapTren.SelectedValue;
            if (status == FormStatus.ADDNEW)
                _DangBoService.Save(dangBo);
            else
                _DangBoService.SaveOrUpdate(dangBo);
            ThayDoiThongTin = true;
            LoadData();
            return "";
        }

        internal void Xoa(DangBo dangBo)
        {
            if (dangBo.DangBoId == DonViSuDung)
                XoaDonViSuDung = true;
            _DangBoService.Delete(dangBo);
            ThayDoiThongTin = true;
            LoadData();
        }

        /// <summary>
        /// Makes the unit the unit in use.
        /// </summary>
        internal void Chon(DangBo dangBo)
        {
            new Util().WriteInfoAndTable("DonviID", dangBo.DangBoId.ToString());
            ThayDoiThongTin = true;
        }

        private void dgvDangBo_SelectionChanged(object sender, EventArgs e)
        {
            if (status == FormStatus.VIEW)
                HienThi(DangBoHienTai);
        }

        private void btnThem_Click(object sender, EventArgs e)
        {
            HienThi(null);
            SetStatus(FormStatus.ADDNEW);
        }

        private void btnSua_Click(object sender, EventArgs e)
        {
            if (DangBoHienTai != null)
                SetStatus(FormStatus.UPDATE);
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            if (DangBoHienTai != null && MessageBox.Show("Bạn có muốn xóa đảng bộ " + DangBoHienTai.TenDangBo + "?", "Thông báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                Xoa(DangBoHienTai);
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            string thongBao = Luu();
            if (thongBao != "")
                MessageBox.Show(thongBao, "Thông báo");
        }

        private void btnChon_Click(object sender, EventArgs e)
        {
            if (DangBoHienTai != null)
            {
                Chon(DangBoHienTai);
                this.Close();
            }
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        internal DataGridView dgvDangBo;
        private DataGridViewTextBoxColumn colMaDangBo;
        private DataGridViewTextBoxColumn colKyHieu;
        private DataGridViewTextBoxColumn colTenDangBo;
        private Label lblDonViSuDung;
        private Label lblMaDangBo;
        private Label lblKyHieu;
        private Label lblTenDangBo;
        private Label lblCap;
        private Label lblLoaiDangBo;
        private Label lblDangBoCapTren;
        private Label lblTenDangBoCapTren;
        private Label lblPhanTram;
        private Label lblDiaChi;
        internal TextBox txtMaDangBo;
        internal TextBox txtKyHieu;
        internal TextBox txtTenDangBo;
        internal TextBox txtTenDangBoCapTren;
        internal NumberTextBox txtPhanTram;
        internal TextBox txtDiaChi;
        internal ComboBox cboCap;
        internal ComboBox cboLoaiDangBo;
        internal ComboBox cboDangBoCapTren;
        internal Button btnThem;
        internal Button btnSua;
        private Button btnXoa;
        internal Button btnLuu;
        internal Button btnChon;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.dgvDangBo = new System.Windows.Forms.DataGridView();
            this.colMaDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyHieu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTenDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDonViSuDung = new System.Windows.Forms.Label();
            this.lblMaDangBo = new System.Windows.Forms.Label();
            this.lblKyHieu = new System.Windows.Forms.Label();
            this.lblTenDangBo = new System.Windows.Forms.Label();
            this.lblCap = new System.Windows.Forms.Label();
            this.lblLoaiDangBo = new System.Windows.Forms.Label();
            this.lblDangBoCapTren = new System.Windows.Forms.Label();
            this.lblTenDangBoCapTren = new System.Windows.Forms.Label();
            this.lblPhanTram = new System.Windows.Forms.Label();
            this.lblDiaChi = new System.Windows.Forms.Label();
            this.txtMaDangBo = new System.Windows.Forms.TextBox();
            this.txtKyHieu = new System.Windows.Forms.TextBox();
            this.txtTenDangBo = new System.Windows.Forms.TextBox();
            this.txtTenDangBoCapTren = new System.Windows.Forms.TextBox();
            this.txtPhanTram = new QuanLyDangPhi.NumberTextBox();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.cboCap = new System.Windows.Forms.ComboBox();
            this.cboLoaiDangBo = new System.Windows.Forms.ComboBox();
            this.cboDangBoCapTren = new System.Windows.Forms.ComboBox();
            this.btnThem = new System.Windows.Forms.Button();
            this.btnSua = new System.Windows.Forms.Button();
            this.btnXoa = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnChon = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDangBo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDangBo
            // 
            this.dgvDangBo.AllowUserToAddRows = false;
            this.dgvDangBo.AllowUserToDeleteRows = false;
            this.dgvDangBo.AutoGenerateColumns = false;
            this.dgvDangBo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaDangBo,
            this.colKyHieu,
            this.colTenDangBo});
            this.dgvDangBo.Location = new System.Drawing.Point(12, 12);
            this.dgvDangBo.MultiSelect = false;
            this.dgvDangBo.Name = "dgvDangBo";
            this.dgvDangBo.ReadOnly = true;
            this.dgvDangBo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDangBo.Size = new System.Drawing.Size(560, 200);
            this.dgvDangBo.TabIndex = 0;
            this.dgvDangBo.SelectionChanged += new System.EventHandler(this.dgvDangBo_SelectionChanged);
            // 
            // colMaDangBo
            // 
            this.colMaDangBo.DataPropertyName = "MaDangBo";
            this.colMaDangBo.HeaderText = "Mã đảng bộ";
            this.colMaDangBo.Name = "colMaDangBo";
            // 
            // colKyHieu
            // 
            this.colKyHieu.DataPropertyName = "KyHieu";
            this.colKyHieu.HeaderText = "Ký hiệu";
            this.colKyHieu.Name = "colKyHieu";
            // 
            // colTenDangBo
            // 
            this.colTenDangBo.DataPropertyName = "TenDangBo";
            this.colTenDangBo.HeaderText = "Tên đảng bộ";
            this.colTenDangBo.Name = "colTenDangBo";
            this.colTenDangBo.Width = 310;
            // 
            // lblDonViSuDung
            // 
            this.lblDonViSuDung.AutoSize = true;
            this.lblDonViSuDung.Location = new System.Drawing.Point(12, 218);
            this.lblDonViSuDung.Name = "lblDonViSuDung";
            this.lblDonViSuDung.Text = "Đơn vị đang sử dụng: ";
            // 
            // lblMaDangBo
            // 
            this.lblMaDangBo.AutoSize = true;
            this.lblMaDangBo.Location = new System.Drawing.Point(12, 245);
            this.lblMaDangBo.Name = "lblMaDangBo";
            this.lblMaDangBo.Text = "Mã đảng bộ";
            // 
            // txtMaDangBo
            // 
            this.txtMaDangBo.Location = new System.Drawing.Point(120, 242);
            this.txtMaDangBo.MaxLength = 20;
            this.txtMaDangBo.Name = "txtMaDangBo";
            this.txtMaDangBo.Size = new System.Drawing.Size(160, 20);
            this.txtMaDangBo.TabIndex = 1;
            // 
            // lblKyHieu
            // 
            this.lblKyHieu.AutoSize = true;
            this.lblKyHieu.Location = new System.Drawing.Point(300, 245);
            this.lblKyHieu.Name = "lblKyHieu";
            this.lblKyHieu.Text = "Ký hiệu";
            // 
            // txtKyHieu
            // 
            this.txtKyHieu.Location = new System.Drawing.Point(412, 242);
            this.txtKyHieu.MaxLength = 64;
            this.txtKyHieu.Name = "txtKyHieu";
            this.txtKyHieu.Size = new System.Drawing.Size(160, 20);
            this.txtKyHieu.TabIndex = 2;
            // 
            // lblTenDangBo
            // 
            this.lblTenDangBo.AutoSize = true;
            this.lblTenDangBo.Location = new System.Drawing.Point(12, 271);
            this.lblTenDangBo.Name = "lblTenDangBo";
            this.lblTenDangBo.Text = "Tên đảng bộ";
            // 
            // txtTenDangBo
            // 
            this.txtTenDangBo.Location = new System.Drawing.Point(120, 268);
            this.txtTenDangBo.MaxLength = 128;
            this.txtTenDangBo.Name = "txtTenDangBo";
            this.txtTenDangBo.Size = new System.Drawing.Size(452, 20);
            this.txtTenDangBo.TabIndex = 3;
            // 
            // lblCap
            // 
            this.lblCap.AutoSize = true;
            this.lblCap.Location = new System.Drawing.Point(12, 297);
            this.lblCap.Name = "lblCap";
            this.lblCap.Text = "Cấp";
            // 
            // cboCap
            // 
            this.cboCap.DisplayMember = "TenDanhMuc";
            this.cboCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCap.Location = new System.Drawing.Point(120, 294);
            this.cboCap.Name = "cboCap";
            this.cboCap.Size = new System.Drawing.Size(160, 21);
            this.cboCap.TabIndex = 4;
            this.cboCap.ValueMember = "GiaTri";
            // 
            // lblLoaiDangBo
            // 
            this.lblLoaiDangBo.AutoSize = true;
            this.lblLoaiDangBo.Location = new System.Drawing.Point(300, 297);
            this.lblLoaiDangBo.Name = "lblLoaiDangBo";
            this.lblLoaiDangBo.Text = "Loại đảng bộ";
            // 
            // cboLoaiDangBo
            // 
            this.cboLoaiDangBo.DisplayMember = "TenDanhMuc";
            this.cboLoaiDangBo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiDangBo.Location = new System.Drawing.Point(412, 294);
            this.cboLoaiDangBo.Name = "cboLoaiDangBo";
            this.cboLoaiDangBo.Size = new System.Drawing.Size(160, 21);
            this.cboLoaiDangBo.TabIndex = 5;
            this.cboLoaiDangBo.ValueMember = "GiaTri";
            // 
            // lblDangBoCapTren
            // 
            this.lblDangBoCapTren.AutoSize = true;
            this.lblDangBoCapTren.Location = new System.Drawing.Point(12, 324);
            this.lblDangBoCapTren.Name = "lblDangBoCapTren";
            this.lblDangBoCapTren.Text = "Đảng bộ cấp trên";
            // 
            // cboDangBoCapTren
            // 
            this.cboDangBoCapTren.DisplayMember = "TenDangBo";
            this.cboDangBoCapTren.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDangBoCapTren.Location = new System.Drawing.Point(120, 321);
            this.cboDangBoCapTren.Name = "cboDangBoCapTren";
            this.cboDangBoCapTren.Size = new System.Drawing.Size(160, 21);
            this.cboDangBoCapTren.TabIndex = 6;
            this.cboDangBoCapTren.ValueMember = "DangBoId";
            // 
            // lblTenDangBoCapTren
            // 
            this.lblTenDangBoCapTren.AutoSize = true;
            this.lblTenDangBoCapTren.Location = new System.Drawing.Point(300, 324);
            this.lblTenDangBoCapTren.Name = "lblTenDangBoCapTren";
            this.lblTenDangBoCapTren.Text = "Tên đơn vị cấp trên";
            // 
            // txtTenDangBoCapTren
            // 
            this.txtTenDangBoCapTren.Location = new System.Drawing.Point(412, 321);
            this.txtTenDangBoCapTren.MaxLength = 128;
            this.txtTenDangBoCapTren.Name = "txtTenDangBoCapTren";
            this.txtTenDangBoCapTren.Size = new System.Drawing.Size(160, 20);
            this.txtTenDangBoCapTren.TabIndex = 7;
            // 
            // lblPhanTram
            // 
            this.lblPhanTram.AutoSize = true;
            this.lblPhanTram.Location = new System.Drawing.Point(12, 351);
            this.lblPhanTram.Name = "lblPhanTram";
            this.lblPhanTram.Text = "Phần trăm";
            // 
            // txtPhanTram
            // 
            this.txtPhanTram.Location = new System.Drawing.Point(120, 348);
            this.txtPhanTram.Name = "txtPhanTram";
            this.txtPhanTram.Size = new System.Drawing.Size(160, 20);
            this.txtPhanTram.TabIndex = 8;
            // 
            // lblDiaChi
            // 
            this.lblDiaChi.AutoSize = true;
            this.lblDiaChi.Location = new System.Drawing.Point(300, 351);
            this.lblDiaChi.Name = "lblDiaChi";
            this.lblDiaChi.Text = "Địa chỉ";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(412, 348);
            this.txtDiaChi.MaxLength = 128;
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(160, 20);
            this.txtDiaChi.TabIndex = 9;
            // 
            // btnThem
            // 
            this.btnThem.Location = new System.Drawing.Point(12, 385);
            this.btnThem.Name = "btnThem";
            this.btnThem.Size = new System.Drawing.Size(80, 23);
            this.btnThem.TabIndex = 10;
            this.btnThem.Text = "Thêm";
            this.btnThem.UseVisualStyleBackColor = true;
            this.btnThem.Click += new System.EventHandler(this.btnThem_Click);
            // 
            // btnSua
            // 
            this.btnSua.Location = new System.Drawing.Point(98, 385);
            this.btnSua.Name = "btnSua";
            this.btnSua.Size = new System.Drawing.Size(80, 23);
            this.btnSua.TabIndex = 11;
            this.btnSua.Text = "Sửa";
            this.btnSua.UseVisualStyleBackColor = true;
            this.btnSua.Click += new System.EventHandler(this.btnSua_Click);
            // 
            // btnXoa
            // 
            this.btnXoa.Location = new System.Drawing.Point(184, 385);
            this.btnXoa.Name = "btnXoa";
            this.btnXoa.Size = new System.Drawing.Size(80, 23);
            this.btnXoa.TabIndex = 12;
            this.btnXoa.Text = "Xóa";
            this.btnXoa.UseVisualStyleBackColor = true;
            this.btnXoa.Click += new System.EventHandler(this.btnXoa_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(270, 385);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(80, 23);
            this.btnLuu.TabIndex = 13;
            this.btnLuu.Text = "Lưu";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnChon
            // 
            this.btnChon.Location = new System.Drawing.Point(356, 385);
            this.btnChon.Name = "btnChon";
            this.btnChon.Size = new System.Drawing.Size(130, 23);
            this.btnChon.TabIndex = 14;
            this.btnChon.Text = "Chọn đơn vị sử dụng";
            this.btnChon.UseVisualStyleBackColor = true;
            this.btnChon.Click += new System.EventHandler(this.btnChon_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(492, 385);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 15;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmThongTinDonVi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 420);
            this.Controls.Add(this.dgvDangBo);
            this.Controls.Add(this.lblDonViSuDung);
            this.Controls.Add(this.lblMaDangBo);
            this.Controls.Add(this.txtMaDangBo);
            this.Controls.Add(this.lblKyHieu);
            this.Controls.Add(this.txtKyHieu);
            this.Controls.Add(this.lblTenDangBo);
            this.Controls.Add(this.txtTenDangBo);
            this.Controls.Add(this.lblCap);
            this.Controls.Add(this.cboCap);
            this.Controls.Add(this.lblLoaiDangBo);
            this.Controls.Add(this.cboLoaiDangBo);
            this.Controls.Add(this.lblDangBoCapTren);
            this.Controls.Add(this.cboDangBoCapTren);
            this.Controls.Add(this.lblTenDangBoCapTren);
            this.Controls.Add(this.txtTenDangBoCapTren);
            this.Controls.Add(this.lblPhanTram);
            this.Controls.Add(this.txtPhanTram);
            this.Controls.Add(this.lblDiaChi);
            this.Controls.Add(this.txtDiaChi);
            this.Controls.Add(this.btnThem);
            this.Controls.Add(this.btnSua);
            this.Controls.Add(this.btnXoa);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnChon);
            this.Controls.Add(this.btnDong);
            this.Name = "FrmThongTinDonVi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thông tin đơn vị";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDangBo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
