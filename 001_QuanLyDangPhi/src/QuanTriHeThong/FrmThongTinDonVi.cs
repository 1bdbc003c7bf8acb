/*
 * Manages DangBo units by supplying the overrides of FrmCapNhatDanhSach<DangBo>. LayDanhSach loads
 * the rows and refreshes the upper-unit list and the in-use label. DongHienThi gives the grid
 * cells, and HienThi and GhiVao move one record between the controls and the object. KiemTra
 * validates the record, and LuuVaoCSDL and XoaKhoiCSDL wrap the base save and delete to raise the
 * flags. The unit in use is an id read back through Util.ReadInfo and written by Chon.
 */
using System;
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
    public class FrmThongTinDonVi : FrmCapNhatDanhSach<DangBo>
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        private Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService _DanhMucService = Program.ServiceFactory.GetDanhMucService();

        public bool ThayDoiThongTin { get; set; }

        public bool XoaDonViSuDung { get; set; }

        public FrmThongTinDonVi()
        {
            // Service is assigned before InitializeComponent, so it is already set while the
            // inherited parts of the form are built.
            Service = _DangBoService;
            InitializeComponent();
            // Catalogue kinds 1 and 2 fill the level and type lists; each item's GiaTri is the int
            // that GhiVao stores in Cap and LoaiDangBo.
            cboCap.DataSource = _DanhMucService.GetDanhMucByKieuDanhMuc(1);
            cboLoaiDangBo.DataSource = _DanhMucService.GetDanhMucByKieuDanhMuc(2);
        }

        /// <summary>
        /// Text that does not parse as an int yields 0, so no unit is shown as in use unless one
        /// has id 0.
        /// </summary>
        private int DonViSuDung
        {
            get
            {
                int donViId;
                Int32.TryParse(new Util().ReadInfo(), out donViId);
                return donViId;
            }
        }

        /// <summary>All units; the list of upper units and the unit in use are read with them.</summary>
        protected override List<DangBo> LayDanhSach()
        {
            List<DangBo> lstDangBo = _DangBoService.GetAll();
            // The copy keeps the blank entry out of the grid list; the new DangBo at index 0 gives
            // the upper-unit box an empty choice.
            List<DangBo> lstCapTren = new List<DangBo>(lstDangBo);
            lstCapTren.Insert(0, new DangBo());
            cboDangBoCapTren.DataSource = lstCapTren;
            // Reset on every reload so the name is not appended a second time; if no id matches,
            // the label ends after the prefix.
            lblDonViSuDung.Text = "Đơn vị đang sử dụng: ";
            int donViSuDung = DonViSuDung;
            foreach (DangBo dangBo in lstDangBo)
                if (dangBo.DangBoId == donViSuDung)
                    lblDonViSuDung.Text += dangBo.TenDangBo;
            return lstDangBo;
        }

        protected override object[] DongHienThi(DangBo dangBo)
        {
            return new object[] { dangBo.MaDangBo, dangBo.KyHieu, dangBo.TenDangBo };
        }

        protected override void HienThi(DangBo dangBo)
        {
            // With no row selected, a fresh DangBo clears every control instead of leaving the
            // previous values.
            if (dangBo == null)
                dangBo = new DangBo();
            txtMaDangBo.Text = dangBo.MaDangBo;
            txtKyHieu.Text = dangBo.KyHieu;
            txtTenDangBo.Text = dangBo.TenDangBo;
            txtTenDangBoCapTren.Text = dangBo.TenDangBoCapTren;
            txtPhanTram.Text = dangBo.PhanTram.ToString();
            txtDiaChi.Text = dangBo.DiaChi;
            ChonGiaTri(cboCap, dangBo.Cap);
            ChonGiaTri(cboLoaiDangBo, dangBo.LoaiDangBo);
            // Selects by DangBoId, since ValueMember is DangBoId; an id that is not in the list
            // leaves no matching item.
            cboDangBoCapTren.SelectedValue = dangBo.DangBoCapTrenId;
        }

        protected override string KiemTra(DangBo dangBo)
        {
            // Only the name is required; text made only of spaces counts as empty.
            if (txtTenDangBo.Text.Trim() == "")
                return "Bạn chưa nhập tên đảng bộ";
            return "";
        }

        protected override void GhiVao(DangBo dangBo)
        {
            dangBo.MaDangBo = txtMaDangBo.Text;
            dangBo.KyHieu = txtKyHieu.Text;
            dangBo.TenDangBo = txtTenDangBo.Text;
            dangBo.TenDangBoCapTren = txtTenDangBoCapTren.Text;
            // An empty box becomes 0; other text goes to decimal.Parse under the current culture.
            dangBo.PhanTram = txtPhanTram.Text == "" ? 0 : decimal.Parse(txtPhanTram.Text);
            dangBo.DiaChi = txtDiaChi.Text;
            // A null SelectedValue, with nothing chosen, is stored as 0; the same rule applies to
            // the two lines below.
            dangBo.Cap = cboCap.SelectedValue == null ? 0 : (int)cboCap.SelectedValue;
            dangBo.LoaiDangBo = cboLoaiDangBo.SelectedValue == null ? 0 : (int)cboLoaiDangBo.SelectedValue;
            dangBo.DangBoCapTrenId = cboDangBoCapTren.SelectedValue == null ? 0 : (int)cboDangBoCapTren.SelectedValue;
        }

        protected override void LuuVaoCSDL(DangBo dangBo)
        {
            // The flag is raised after the base save returns, so a save that throws leaves it
            // unchanged.
            base.LuuVaoCSDL(dangBo);
            ThayDoiThongTin = true;
        }

        protected override void XoaKhoiCSDL(DangBo dangBo)
        {
            // The id is compared before the base delete runs. The flag only informs the caller;
            // the stored in-use id is not changed here.
            if (dangBo.DangBoId == DonViSuDung)
                XoaDonViSuDung = true;
            base.XoaKhoiCSDL(dangBo);
            ThayDoiThongTin = true;
        }

        protected override string CauHoiXoa(DangBo dangBo)
        {
            return "Bạn có muốn xóa đảng bộ " + dangBo.TenDangBo + "?";
        }

        /// <summary>
        /// Makes the unit the unit in use.
        /// </summary>
        internal void Chon(DangBo dangBo)
        {
            // The id is written as decimal text, which DonViSuDung later parses back with
            // TryParse.
            new Util().WriteInfoAndTable("DonviID", dangBo.DangBoId.ToString());
            ThayDoiThongTin = true;
        }

        private void btnChon_Click(object sender, EventArgs e)
        {
            // DongDangChon is null when no row is selected, and then the click does nothing.
            if (DongDangChon != null)
            {
                Chon(DongDangChon);
                this.Close();
            }
        }

        #region Designer Code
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
        internal Button btnChon;

        private void InitializeComponent()
        {
            this.colMaDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyHieu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTenDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDonViSuDung = new System.Windows.Forms.Label();
            this.lblMaDangBo = new System.Windows.Forms.Label();
            this.txtMaDangBo = new System.Windows.Forms.TextBox();
            this.lblKyHieu = new System.Windows.Forms.Label();
            this.txtKyHieu = new System.Windows.Forms.TextBox();
            this.lblTenDangBo = new System.Windows.Forms.Label();
            this.txtTenDangBo = new System.Windows.Forms.TextBox();
            this.lblCap = new System.Windows.Forms.Label();
            this.cboCap = new System.Windows.Forms.ComboBox();
            this.lblLoaiDangBo = new System.Windows.Forms.Label();
            this.cboLoaiDangBo = new System.Windows.Forms.ComboBox();
            this.lblDangBoCapTren = new System.Windows.Forms.Label();
            this.cboDangBoCapTren = new System.Windows.Forms.ComboBox();
            this.lblTenDangBoCapTren = new System.Windows.Forms.Label();
            this.txtTenDangBoCapTren = new System.Windows.Forms.TextBox();
            this.lblPhanTram = new System.Windows.Forms.Label();
            this.txtPhanTram = new QuanLyDangPhi.NumberTextBox();
            this.lblDiaChi = new System.Windows.Forms.Label();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.btnChon = new System.Windows.Forms.Button();
            this.grbThongTin.SuspendLayout();
            this.SuspendLayout();
            // 
            // colMaDangBo
            // 
            this.colMaDangBo.FillWeight = 20F;
            this.colMaDangBo.HeaderText = "Mã đảng bộ";
            this.colMaDangBo.Name = "colMaDangBo";
            // 
            // colKyHieu
            // 
            this.colKyHieu.FillWeight = 20F;
            this.colKyHieu.HeaderText = "Ký hiệu";
            this.colKyHieu.Name = "colKyHieu";
            // 
            // colTenDangBo
            // 
            this.colTenDangBo.FillWeight = 60F;
            this.colTenDangBo.HeaderText = "Tên đảng bộ";
            this.colTenDangBo.Name = "colTenDangBo";
            // 
            // dgvDanhSach
            // 
            this.dgvDanhSach.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaDangBo,
            this.colKyHieu,
            this.colTenDangBo});
            this.dgvDanhSach.Size = new System.Drawing.Size(616, 190);
            // 
            // lblDonViSuDung
            // 
            this.lblDonViSuDung.AutoSize = true;
            this.lblDonViSuDung.Location = new System.Drawing.Point(12, 208);
            this.lblDonViSuDung.Name = "lblDonViSuDung";
            this.lblDonViSuDung.Text = "Đơn vị đang sử dụng: ";
            // 
            // lblMaDangBo
            // 
            this.lblMaDangBo.AutoSize = true;
            this.lblMaDangBo.Location = new System.Drawing.Point(15, 25);
            this.lblMaDangBo.Name = "lblMaDangBo";
            this.lblMaDangBo.Text = "Mã đảng bộ";
            // 
            // txtMaDangBo
            // 
            this.txtMaDangBo.Location = new System.Drawing.Point(120, 22);
            this.txtMaDangBo.MaxLength = 20;
            this.txtMaDangBo.Name = "txtMaDangBo";
            this.txtMaDangBo.Size = new System.Drawing.Size(170, 20);
            this.txtMaDangBo.TabIndex = 0;
            // 
            // lblKyHieu
            // 
            this.lblKyHieu.AutoSize = true;
            this.lblKyHieu.Location = new System.Drawing.Point(300, 25);
            this.lblKyHieu.Name = "lblKyHieu";
            this.lblKyHieu.Text = "Ký hiệu";
            // 
            // txtKyHieu
            // 
            this.txtKyHieu.Location = new System.Drawing.Point(420, 22);
            this.txtKyHieu.MaxLength = 64;
            this.txtKyHieu.Name = "txtKyHieu";
            this.txtKyHieu.Size = new System.Drawing.Size(180, 20);
            this.txtKyHieu.TabIndex = 1;
            // 
            // lblTenDangBo
            // 
            this.lblTenDangBo.AutoSize = true;
            this.lblTenDangBo.Location = new System.Drawing.Point(15, 51);
            this.lblTenDangBo.Name = "lblTenDangBo";
            this.lblTenDangBo.Text = "Tên đảng bộ";
            // 
            // txtTenDangBo
            // 
            this.txtTenDangBo.Location = new System.Drawing.Point(120, 48);
            this.txtTenDangBo.MaxLength = 128;
            this.txtTenDangBo.Name = "txtTenDangBo";
            this.txtTenDangBo.Size = new System.Drawing.Size(480, 20);
            this.txtTenDangBo.TabIndex = 2;
            // 
            // lblCap
            // 
            this.lblCap.AutoSize = true;
            this.lblCap.Location = new System.Drawing.Point(15, 77);
            this.lblCap.Name = "lblCap";
            this.lblCap.Text = "Cấp";
            // 
            // cboCap
            // 
            this.cboCap.DisplayMember = "TenDanhMuc";
            this.cboCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCap.Location = new System.Drawing.Point(120, 74);
            this.cboCap.Name = "cboCap";
            this.cboCap.Size = new System.Drawing.Size(170, 21);
            this.cboCap.TabIndex = 3;
            this.cboCap.ValueMember = "GiaTri";
            // 
            // lblLoaiDangBo
            // 
            this.lblLoaiDangBo.AutoSize = true;
            this.lblLoaiDangBo.Location = new System.Drawing.Point(300, 77);
            this.lblLoaiDangBo.Name = "lblLoaiDangBo";
            this.lblLoaiDangBo.Text = "Loại đảng bộ";
            // 
            // cboLoaiDangBo
            // 
            this.cboLoaiDangBo.DisplayMember = "TenDanhMuc";
            this.cboLoaiDangBo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiDangBo.Location = new System.Drawing.Point(420, 74);
            this.cboLoaiDangBo.Name = "cboLoaiDangBo";
            this.cboLoaiDangBo.Size = new System.Drawing.Size(180, 21);
            this.cboLoaiDangBo.TabIndex = 4;
            this.cboLoaiDangBo.ValueMember = "GiaTri";
            // 
            // lblDangBoCapTren
            // 
            this.lblDangBoCapTren.AutoSize = true;
            this.lblDangBoCapTren.Location = new System.Drawing.Point(15, 103);
            this.lblDangBoCapTren.Name = "lblDangBoCapTren";
            this.lblDangBoCapTren.Text = "Đảng bộ cấp trên";
            // 
            // cboDangBoCapTren
            // 
            this.cboDangBoCapTren.DisplayMember = "TenDangBo";
            this.cboDangBoCapTren.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDangBoCapTren.Location = new System.Drawing.Point(120, 100);
            this.cboDangBoCapTren.Name = "cboDangBoCapTren";
            this.cboDangBoCapTren.Size = new System.Drawing.Size(170, 21);
            this.cboDangBoCapTren.TabIndex = 5;
            this.cboDangBoCapTren.ValueMember = "DangBoId";
            // 
            // lblTenDangBoCapTren
            // 
            this.lblTenDangBoCapTren.AutoSize = true;
            this.lblTenDangBoCapTren.Location = new System.Drawing.Point(300, 103);
            this.lblTenDangBoCapTren.Name = "lblTenDangBoCapTren";
            this.lblTenDangBoCapTren.Text = "Tên đơn vị cấp trên";
            // 
            // txtTenDangBoCapTren
            // 
            this.txtTenDangBoCapTren.Location = new System.Drawing.Point(420, 100);
            this.txtTenDangBoCapTren.MaxLength = 128;
            this.txtTenDangBoCapTren.Name = "txtTenDangBoCapTren";
            this.txtTenDangBoCapTren.Size = new System.Drawing.Size(180, 20);
            this.txtTenDangBoCapTren.TabIndex = 6;
            // 
            // lblPhanTram
            // 
            this.lblPhanTram.AutoSize = true;
            this.lblPhanTram.Location = new System.Drawing.Point(15, 129);
            this.lblPhanTram.Name = "lblPhanTram";
            this.lblPhanTram.Text = "Phần trăm";
            // 
            // txtPhanTram
            // 
            this.txtPhanTram.AllowEmpty = true;
            this.txtPhanTram.Location = new System.Drawing.Point(120, 126);
            this.txtPhanTram.Name = "txtPhanTram";
            this.txtPhanTram.Size = new System.Drawing.Size(170, 20);
            this.txtPhanTram.TabIndex = 7;
            // 
            // lblDiaChi
            // 
            this.lblDiaChi.AutoSize = true;
            this.lblDiaChi.Location = new System.Drawing.Point(300, 129);
            this.lblDiaChi.Name = "lblDiaChi";
            this.lblDiaChi.Text = "Địa chỉ";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(420, 126);
            this.txtDiaChi.MaxLength = 128;
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(180, 20);
            this.txtDiaChi.TabIndex = 8;
            // 
            // grbThongTin
            // 
            this.grbThongTin.Controls.Add(this.lblMaDangBo);
            this.grbThongTin.Controls.Add(this.txtMaDangBo);
            this.grbThongTin.Controls.Add(this.lblKyHieu);
            this.grbThongTin.Controls.Add(this.txtKyHieu);
            this.grbThongTin.Controls.Add(this.lblTenDangBo);
            this.grbThongTin.Controls.Add(this.txtTenDangBo);
            this.grbThongTin.Controls.Add(this.lblCap);
            this.grbThongTin.Controls.Add(this.cboCap);
            this.grbThongTin.Controls.Add(this.lblLoaiDangBo);
            this.grbThongTin.Controls.Add(this.cboLoaiDangBo);
            this.grbThongTin.Controls.Add(this.lblDangBoCapTren);
            this.grbThongTin.Controls.Add(this.cboDangBoCapTren);
            this.grbThongTin.Controls.Add(this.lblTenDangBoCapTren);
            this.grbThongTin.Controls.Add(this.txtTenDangBoCapTren);
            this.grbThongTin.Controls.Add(this.lblPhanTram);
            this.grbThongTin.Controls.Add(this.txtPhanTram);
            this.grbThongTin.Controls.Add(this.lblDiaChi);
            this.grbThongTin.Controls.Add(this.txtDiaChi);
            this.grbThongTin.Location = new System.Drawing.Point(12, 226);
            this.grbThongTin.Size = new System.Drawing.Size(616, 164);
            // 
            // btnChon
            // 
            this.btnChon.Location = new System.Drawing.Point(12, 400);
            this.btnChon.Name = "btnChon";
            this.btnChon.Size = new System.Drawing.Size(130, 25);
            this.btnChon.TabIndex = 7;
            this.btnChon.Text = "Chọn đơn vị sử dụng";
            this.btnChon.UseVisualStyleBackColor = true;
            this.btnChon.Click += new System.EventHandler(this.btnChon_Click);
            // 
            // FrmThongTinDonVi
            // 
            this.Controls.Add(this.lblDonViSuDung);
            this.Controls.Add(this.btnChon);
            this.Name = "FrmThongTinDonVi";
            this.Text = "Thông tin đơn vị";
            this.grbThongTin.ResumeLayout(false);
            this.grbThongTin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
