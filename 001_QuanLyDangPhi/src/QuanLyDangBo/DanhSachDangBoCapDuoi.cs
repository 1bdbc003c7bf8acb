/*
 * Lists and edits the units whose parent is the unit in use, using the base form's add, edit, save
 * and delete flow. A unit's type and level are chosen from two DanhMuc lists loaded on open:
 * KieuDanhMuc 2 for the type and 1 for the level. They are stored as the chosen entry's GiaTri.
 * Save refuses an empty code or name, or a code already held by another unit. Each saved unit
 * records the unit in use as its parent, by id and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyDangBo
{
    /// <summary>
    /// "Danh mục đảng bộ cấp dưới": the lower units of the unit in use (DangBo rows with
    /// DangBoCapTrenId = Global.G_DangBo.DangBoId). The roll-up, the reports and the import read
    /// these rows and match them by MaDangBo and KyHieu.
    /// </summary>
    public class DanhSachDangBoCapDuoi : FrmCapNhatDanhSach<DangBo>
    {
        /// <summary>
        /// Settable, so another service can be placed here. Listing and the code check read this
        /// property.
        /// </summary>
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService DangBoService
        {
            get { return _DangBoService; }
            set { _DangBoService = value; }
        }
        private IDanhMucService _DanhMucService = Program.ServiceFactory.GetDanhMucService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService DanhMucService
        {
            get { return _DanhMucService; }
            set { _DanhMucService = value; }
        }

        public DanhSachDangBoCapDuoi()
        {
            // Service keeps the instance held at this moment. The base form's saving and deleting
            // go through it.
            Service = _DangBoService;
            InitializeComponent();
        }

        /// <summary>
        /// The menu item does not check for a unit in use: with none the form says so and closes
        /// instead of listing. The two lists are filled before the rows are listed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Skipping base.OnLoad also skips the Load event and so the base handler's
            // NapDanhSach, which would read Global.G_DangBo.DangBoId.
            if (Global.G_DangBo == null)
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ đang sử dụng", "Thông báo");
                // The close is posted to run after loading finishes rather than being called
                // inside OnLoad.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
            grbThongTin.Text = "Đảng bộ cấp dưới của " + Global.G_DangBo.TenDangBo;
            // The lists are filled before base.OnLoad lists the rows, because DatTrangThai then
            // calls HienThi, and ChonGiaTri casts each item to DanhMuc.
            cboLoaiDangBo.DataSource = DanhMucService.GetDanhMucByKieuDanhMuc(2);
            cboCap.DataSource = DanhMucService.GetDanhMucByKieuDanhMuc(1);
            base.OnLoad(e);
        }

        protected override List<DangBo> LayDanhSach()
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            // Only units whose parent is the unit in use, ordered by code.
            fields.Add("DangBoCapTrenId");
            values.Add(Global.G_DangBo.DangBoId);
            ops.Add("=");
            return DangBoService.List(-1, -1, fields, values, ops, new Order("MaDangBo", true));
        }

        protected override object[] DongHienThi(DangBo item)
        {
            return new object[] { item.MaDangBo, item.KyHieu, item.TenDangBo, item.PhanTram, item.DiaChi };
        }

        protected override void HienThi(DangBo item)
        {
            // Null (a new unit) clears every box and asks both lists for value 0. If no entry has
            // GiaTri 0, nothing is chosen.
            txtMaDangBo.Text = item == null ? "" : item.MaDangBo;
            txtKyHieu.Text = item == null ? "" : item.KyHieu;
            txtTenDangBo.Text = item == null ? "" : item.TenDangBo;
            txtDiaChi.Text = item == null ? "" : item.DiaChi;
            txtPhanTram.Text = item == null ? "" : item.PhanTram.ToString();
            ChonGiaTri(cboLoaiDangBo, item == null ? 0 : item.LoaiDangBo);
            ChonGiaTri(cboCap, item == null ? 0 : item.Cap);
        }

        private int GiaTriDangChon(ComboBox cbo)
        {
            // No choice, or an item that is not a DanhMuc, gives 0.
            DanhMuc dm = cbo.SelectedItem as DanhMuc;
            return dm == null ? 0 : dm.GiaTri;
        }

        /// <summary>
        /// The code and the name are required; the code identifies the unit (GetDangBoByMa), so it
        /// must not be taken by another unit.
        /// </summary>
        protected override string KiemTra(DangBo item)
        {
            if (txtMaDangBo.Text.Trim() == "")
                return "Bạn chưa nhập mã đảng bộ";
            if (txtTenDangBo.Text.Trim() == "")
                return "Bạn chưa nhập tên đảng bộ";
            // The trimmed code is looked up and the result compared with the edited unit as an
            // object. On add the item is null, so any unit holding the code refuses the save. On
            // edit the unit's own code passes only when the lookup returns that same instance.
            DangBo trung = DangBoService.GetDangBoByMa(txtMaDangBo.Text.Trim());
            if (trung != null && trung != item)
                return "Mã đảng bộ " + trung.MaDangBo + " đã có (" + trung.TenDangBo + ")";
            return "";
        }

        protected override void GhiVao(DangBo item)
        {
            // An empty or unparsable percentage leaves 0, so the unit is saved with 0.
            decimal phanTram;
            decimal.TryParse(txtPhanTram.Text, out phanTram);
            item.MaDangBo = txtMaDangBo.Text.Trim();
            item.KyHieu = txtKyHieu.Text.Trim();
            item.TenDangBo = txtTenDangBo.Text.Trim();
            item.LoaiDangBo = GiaTriDangChon(cboLoaiDangBo);
            item.Cap = GiaTriDangChon(cboCap);
            item.PhanTram = phanTram;
            item.DiaChi = txtDiaChi.Text.Trim();
            // Saving always ties the unit to the unit in use, both by id and by name.
            item.DangBoCapTrenId = Global.G_DangBo.DangBoId;
            item.TenDangBoCapTren = Global.G_DangBo.TenDangBo;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The five column weights 15, 15, 35, 10 and 25 add up to 100 in the grid's Fill mode, so
        /// each is a share of the width. The percentage box accepts 0 to 100 with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.colMaDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyHieu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTenDangBo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhanTram = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiaChi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMaDangBo = new System.Windows.Forms.Label();
            this.txtMaDangBo = new System.Windows.Forms.TextBox();
            this.lblKyHieu = new System.Windows.Forms.Label();
            this.txtKyHieu = new System.Windows.Forms.TextBox();
            this.lblTenDangBo = new System.Windows.Forms.Label();
            this.txtTenDangBo = new System.Windows.Forms.TextBox();
            this.lblLoaiDangBo = new System.Windows.Forms.Label();
            this.cboLoaiDangBo = new System.Windows.Forms.ComboBox();
            this.lblCap = new System.Windows.Forms.Label();
            this.cboCap = new System.Windows.Forms.ComboBox();
            this.lblPhanTram = new System.Windows.Forms.Label();
            this.txtPhanTram = new QuanLyDangPhi.NumberTextBox();
            this.lblDiaChi = new System.Windows.Forms.Label();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.grbThongTin.SuspendLayout();
            this.SuspendLayout();
            // 
            // colMaDangBo
            // 
            this.colMaDangBo.FillWeight = 15F;
            this.colMaDangBo.HeaderText = "Mã đảng bộ";
            this.colMaDangBo.Name = "colMaDangBo";
            // 
            // colKyHieu
            // 
            this.colKyHieu.FillWeight = 15F;
            this.colKyHieu.HeaderText = "Ký hiệu";
            this.colKyHieu.Name = "colKyHieu";
            // 
            // colTenDangBo
            // 
            this.colTenDangBo.FillWeight = 35F;
            this.colTenDangBo.HeaderText = "Tên đảng bộ";
            this.colTenDangBo.Name = "colTenDangBo";
            // 
            // colPhanTram
            // 
            this.colPhanTram.FillWeight = 10F;
            this.colPhanTram.HeaderText = "Phần trăm";
            this.colPhanTram.Name = "colPhanTram";
            // 
            // colDiaChi
            // 
            this.colDiaChi.FillWeight = 25F;
            this.colDiaChi.HeaderText = "Địa chỉ";
            this.colDiaChi.Name = "colDiaChi";
            this.dgvDanhSach.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaDangBo,
            this.colKyHieu,
            this.colTenDangBo,
            this.colPhanTram,
            this.colDiaChi});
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
            this.txtMaDangBo.Location = new System.Drawing.Point(100, 22);
            this.txtMaDangBo.MaxLength = 20;
            this.txtMaDangBo.Name = "txtMaDangBo";
            this.txtMaDangBo.Size = new System.Drawing.Size(180, 20);
            this.txtMaDangBo.TabIndex = 0;
            // 
            // lblKyHieu
            // 
            this.lblKyHieu.AutoSize = true;
            this.lblKyHieu.Location = new System.Drawing.Point(310, 25);
            this.lblKyHieu.Name = "lblKyHieu";
            this.lblKyHieu.Text = "Ký hiệu";
            // 
            // txtKyHieu
            // 
            this.txtKyHieu.Location = new System.Drawing.Point(400, 22);
            this.txtKyHieu.MaxLength = 64;
            this.txtKyHieu.Name = "txtKyHieu";
            this.txtKyHieu.Size = new System.Drawing.Size(200, 20);
            this.txtKyHieu.TabIndex = 1;
            // 
            // lblTenDangBo
            // 
            this.lblTenDangBo.AutoSize = true;
            this.lblTenDangBo.Location = new System.Drawing.Point(15, 52);
            this.lblTenDangBo.Name = "lblTenDangBo";
            this.lblTenDangBo.Text = "Tên đảng bộ";
            // 
            // txtTenDangBo
            // 
            this.txtTenDangBo.Location = new System.Drawing.Point(100, 49);
            this.txtTenDangBo.MaxLength = 128;
            this.txtTenDangBo.Name = "txtTenDangBo";
            this.txtTenDangBo.Size = new System.Drawing.Size(500, 20);
            this.txtTenDangBo.TabIndex = 2;
            // 
            // lblLoaiDangBo
            // 
            this.lblLoaiDangBo.AutoSize = true;
            this.lblLoaiDangBo.Location = new System.Drawing.Point(15, 79);
            this.lblLoaiDangBo.Name = "lblLoaiDangBo";
            this.lblLoaiDangBo.Text = "Loại đảng bộ";
            // 
            // cboLoaiDangBo
            // 
            this.cboLoaiDangBo.DisplayMember = "TenDanhMuc";
            this.cboLoaiDangBo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiDangBo.Location = new System.Drawing.Point(100, 76);
            this.cboLoaiDangBo.Name = "cboLoaiDangBo";
            this.cboLoaiDangBo.Size = new System.Drawing.Size(180, 21);
            this.cboLoaiDangBo.TabIndex = 3;
            // 
            // lblCap
            // 
            this.lblCap.AutoSize = true;
            this.lblCap.Location = new System.Drawing.Point(310, 79);
            this.lblCap.Name = "lblCap";
            this.lblCap.Text = "Cấp";
            // 
            // cboCap
            // 
            this.cboCap.DisplayMember = "TenDanhMuc";
            this.cboCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCap.Location = new System.Drawing.Point(400, 76);
            this.cboCap.Name = "cboCap";
            this.cboCap.Size = new System.Drawing.Size(200, 21);
            this.cboCap.TabIndex = 4;
            // 
            // lblPhanTram
            // 
            this.lblPhanTram.AutoSize = true;
            this.lblPhanTram.Location = new System.Drawing.Point(15, 106);
            this.lblPhanTram.Name = "lblPhanTram";
            this.lblPhanTram.Text = "Phần trăm";
            // 
            // txtPhanTram
            // 
            this.txtPhanTram.AllowEmpty = true;
            this.txtPhanTram.Location = new System.Drawing.Point(100, 103);
            this.txtPhanTram.MaxDecimalFraction = 2;
            this.txtPhanTram.MinValue = 0;
            this.txtPhanTram.MaxValue = 100;
            this.txtPhanTram.Name = "txtPhanTram";
            this.txtPhanTram.Size = new System.Drawing.Size(80, 20);
            this.txtPhanTram.TabIndex = 5;
            // 
            // lblDiaChi
            // 
            this.lblDiaChi.AutoSize = true;
            this.lblDiaChi.Location = new System.Drawing.Point(200, 106);
            this.lblDiaChi.Name = "lblDiaChi";
            this.lblDiaChi.Text = "Địa chỉ";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(250, 103);
            this.txtDiaChi.MaxLength = 128;
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(350, 20);
            this.txtDiaChi.TabIndex = 6;
            // 
            // grbThongTin
            // 
            this.grbThongTin.Controls.Add(this.lblMaDangBo);
            this.grbThongTin.Controls.Add(this.txtMaDangBo);
            this.grbThongTin.Controls.Add(this.lblKyHieu);
            this.grbThongTin.Controls.Add(this.txtKyHieu);
            this.grbThongTin.Controls.Add(this.lblTenDangBo);
            this.grbThongTin.Controls.Add(this.txtTenDangBo);
            this.grbThongTin.Controls.Add(this.lblLoaiDangBo);
            this.grbThongTin.Controls.Add(this.cboLoaiDangBo);
            this.grbThongTin.Controls.Add(this.lblCap);
            this.grbThongTin.Controls.Add(this.cboCap);
            this.grbThongTin.Controls.Add(this.lblPhanTram);
            this.grbThongTin.Controls.Add(this.txtPhanTram);
            this.grbThongTin.Controls.Add(this.lblDiaChi);
            this.grbThongTin.Controls.Add(this.txtDiaChi);
            // 
            // DanhSachDangBoCapDuoi
            // 
            this.Name = "DanhSachDangBoCapDuoi";
            this.Text = "Danh mục đảng bộ cấp dưới";
            this.grbThongTin.ResumeLayout(false);
            this.grbThongTin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colMaDangBo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKyHieu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTenDangBo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhanTram;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiaChi;
        private System.Windows.Forms.Label lblMaDangBo;
        /// <summary>
        /// Internal, so the Tests assembly, which AssemblyInfo lets see internals, can set the
        /// fields directly.
        /// </summary>
        internal System.Windows.Forms.TextBox txtMaDangBo;
        private System.Windows.Forms.Label lblKyHieu;
        internal System.Windows.Forms.TextBox txtKyHieu;
        private System.Windows.Forms.Label lblTenDangBo;
        internal System.Windows.Forms.TextBox txtTenDangBo;
        private System.Windows.Forms.Label lblLoaiDangBo;
        internal System.Windows.Forms.ComboBox cboLoaiDangBo;
        private System.Windows.Forms.Label lblCap;
        internal System.Windows.Forms.ComboBox cboCap;
        private System.Windows.Forms.Label lblPhanTram;
        internal QuanLyDangPhi.NumberTextBox txtPhanTram;
        private System.Windows.Forms.Label lblDiaChi;
        internal System.Windows.Forms.TextBox txtDiaChi;
    }
}
