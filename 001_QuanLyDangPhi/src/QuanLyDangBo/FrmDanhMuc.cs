/*
 * Lists and edits DanhMuc rows through IDanhMucService for the kind fixed at construction. A
 * nonzero kind limits the list to that kind and locks the kind box, while kind 0 lists the
 * remaining kinds and lets the user type one. LayDanhSach and KiemTra build their queries as three
 * parallel lists of field, value and operator, where entry i of each list forms one condition.
 * HienThi and GhiVao move one row between the text boxes and the entity, and KiemTra checks the
 * same boxes that GhiVao parses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyDangBo
{
    /// <summary>
    /// DanhMuc rows of one kind: KieuDanhMuc 1 (unit levels, FrmDanhMucCapDangBo), 2 (unit types,
    /// DanhMucLoaiDangBo), or, for 0 ("Danh mục khác"), every other kind, whose kind is then a
    /// field of the row.
    /// </summary>
    public class FrmDanhMuc : FrmCapNhatDanhSach<DanhMuc>
    {
        private IDanhMucService _DanhMucService = Program.ServiceFactory.GetDanhMucService();
        /// <summary>
        /// Setting this after construction changes the queries in LayDanhSach and KiemTra but not
        /// the base Service, which the constructor copied from the field.
        /// </summary>
        public Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService DanhMucService
        {
            get { return _DanhMucService; }
            set { _DanhMucService = value; }
        }

        /// <summary>
        /// 0 selects the mode for kinds other than 1 and 2; any other value is the one kind this
        /// form shows.
        /// </summary>
        private int _KieuDanhMuc;

        public FrmDanhMuc()
            : this(0)
        {
            this.Text = "Danh mục khác";
        }

        /// <summary>
        /// The kind box is read-only when the kind is fixed, since its text then comes from the
        /// form's kind or from the row.
        /// </summary>
        protected FrmDanhMuc(int kieuDanhMuc)
        {
            _KieuDanhMuc = kieuDanhMuc;
            Service = _DanhMucService;
            InitializeComponent();
            txtKieuDanhMuc.ReadOnly = kieuDanhMuc != 0;
        }

        protected override List<DanhMuc> LayDanhSach()
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            if (_KieuDanhMuc != 0)
            {
                fields.Add("KieuDanhMuc");
                values.Add(_KieuDanhMuc);
                ops.Add("=");
            }
            else
            {
                // Adds one '<>' condition on KieuDanhMuc for each reserved kind, 1 and 2.
                fields.Add("KieuDanhMuc");
                values.Add(1);
                ops.Add("<>");
                fields.Add("KieuDanhMuc");
                values.Add(2);
                ops.Add("<>");
            }
            return DanhMucService.List(-1, -1, fields, values, ops, new Order("KieuDanhMuc", true), new Order("GiaTri", true));
        }

        protected override object[] DongHienThi(DanhMuc item)
        {
            // The order matches the grid columns added in InitializeComponent: code, name, value,
            // kind.
            return new object[] { item.MaDanhMuc, item.TenDanhMuc, item.GiaTri, item.KieuDanhMuc };
        }

        protected override void HienThi(DanhMuc item)
        {
            txtMaDanhMuc.Text = item == null ? "" : item.MaDanhMuc;
            txtTenDanhMuc.Text = item == null ? "" : item.TenDanhMuc;
            txtGiaTri.Text = item == null ? "" : item.GiaTri.ToString();
            // For a new row the kind box starts as the fixed kind, e.g. "1" on the unit-level
            // form, so its read-only box still passes KiemTra; in kind-0 mode it starts empty.
            txtKieuDanhMuc.Text = item == null ? (_KieuDanhMuc != 0 ? _KieuDanhMuc.ToString() : "") : item.KieuDanhMuc.ToString();
        }

        /// <summary>
        /// The name and the value are required; the value identifies the row within its kind (the
        /// units store it as Cap / LoaiDangBo), so it must not be taken by another row of the kind.
        /// </summary>
        protected override string KiemTra(DanhMuc item)
        {
            decimal giaTri, kieu;
            if (txtTenDanhMuc.Text.Trim() == "")
                return "Bạn chưa nhập tên danh mục";
            if (!decimal.TryParse(txtGiaTri.Text, out giaTri))
                return "Bạn chưa nhập giá trị";
            if (!decimal.TryParse(txtKieuDanhMuc.Text, out kieu))
                return "Bạn chưa nhập kiểu danh mục";
            // On the kind-0 form kinds 1 and 2 are refused, keeping those rows to their own forms.
            if (_KieuDanhMuc == 0 && (kieu == 1 || kieu == 2))
                return "Kiểu danh mục 1 và 2 là danh mục cấp đảng bộ và loại đảng bộ";

            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("GiaTri");
            // The cast drops any fraction, so the lookup uses the same integer that GhiVao stores.
            values.Add((int)giaTri);
            ops.Add("=");
            fields.Add("KieuDanhMuc");
            values.Add((int)kieu);
            ops.Add("=");
            // Any returned row other than item counts as a clash, so an edited row keeps its own
            // value; e.g. another row of kind 5 with value 3 yields "Giá trị 3 đã có trong danh
            // mục".
            foreach (DanhMuc dm in DanhMucService.List(-1, -1, fields, values, ops))
                if (dm != item)
                    return "Giá trị " + (int)giaTri + " đã có trong danh mục";
            return "";
        }

        protected override void GhiVao(DanhMuc item)
        {
            item.MaDanhMuc = txtMaDanhMuc.Text.Trim();
            item.TenDanhMuc = txtTenDanhMuc.Text.Trim();
            // decimal.Parse throws on empty or non-numeric text, so this relies on KiemTra having
            // accepted both boxes.
            item.GiaTri = (int)decimal.Parse(txtGiaTri.Text);
            item.KieuDanhMuc = (int)decimal.Parse(txtKieuDanhMuc.Text);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.colMaDanhMuc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTenDanhMuc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKieuDanhMuc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMaDanhMuc = new System.Windows.Forms.Label();
            this.txtMaDanhMuc = new System.Windows.Forms.TextBox();
            this.lblTenDanhMuc = new System.Windows.Forms.Label();
            this.txtTenDanhMuc = new System.Windows.Forms.TextBox();
            this.lblGiaTri = new System.Windows.Forms.Label();
            this.txtGiaTri = new QuanLyDangPhi.NumberTextBox();
            this.lblKieuDanhMuc = new System.Windows.Forms.Label();
            this.txtKieuDanhMuc = new QuanLyDangPhi.NumberTextBox();
            this.grbThongTin.SuspendLayout();
            this.SuspendLayout();
            // 
            // colMaDanhMuc
            // 
            this.colMaDanhMuc.FillWeight = 20F;
            this.colMaDanhMuc.HeaderText = "Mã";
            this.colMaDanhMuc.Name = "colMaDanhMuc";
            // 
            // colTenDanhMuc
            // 
            this.colTenDanhMuc.FillWeight = 60F;
            this.colTenDanhMuc.HeaderText = "Tên danh mục";
            this.colTenDanhMuc.Name = "colTenDanhMuc";
            // 
            // colGiaTri
            // 
            this.colGiaTri.FillWeight = 10F;
            this.colGiaTri.HeaderText = "Giá trị";
            this.colGiaTri.Name = "colGiaTri";
            // 
            // colKieuDanhMuc
            // 
            this.colKieuDanhMuc.FillWeight = 10F;
            this.colKieuDanhMuc.HeaderText = "Kiểu";
            this.colKieuDanhMuc.Name = "colKieuDanhMuc";
            this.dgvDanhSach.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaDanhMuc,
            this.colTenDanhMuc,
            this.colGiaTri,
            this.colKieuDanhMuc});
            // 
            // lblMaDanhMuc
            // 
            this.lblMaDanhMuc.AutoSize = true;
            this.lblMaDanhMuc.Location = new System.Drawing.Point(15, 28);
            this.lblMaDanhMuc.Name = "lblMaDanhMuc";
            this.lblMaDanhMuc.Text = "Mã danh mục";
            // 
            // txtMaDanhMuc
            // 
            this.txtMaDanhMuc.Location = new System.Drawing.Point(110, 25);
            this.txtMaDanhMuc.MaxLength = 32;
            this.txtMaDanhMuc.Name = "txtMaDanhMuc";
            this.txtMaDanhMuc.Size = new System.Drawing.Size(150, 20);
            this.txtMaDanhMuc.TabIndex = 0;
            // 
            // lblTenDanhMuc
            // 
            this.lblTenDanhMuc.AutoSize = true;
            this.lblTenDanhMuc.Location = new System.Drawing.Point(15, 58);
            this.lblTenDanhMuc.Name = "lblTenDanhMuc";
            this.lblTenDanhMuc.Text = "Tên danh mục";
            // 
            // txtTenDanhMuc
            // 
            this.txtTenDanhMuc.Location = new System.Drawing.Point(110, 55);
            this.txtTenDanhMuc.MaxLength = 255;
            this.txtTenDanhMuc.Name = "txtTenDanhMuc";
            this.txtTenDanhMuc.Size = new System.Drawing.Size(490, 20);
            this.txtTenDanhMuc.TabIndex = 1;
            // 
            // lblGiaTri
            // 
            this.lblGiaTri.AutoSize = true;
            this.lblGiaTri.Location = new System.Drawing.Point(15, 88);
            this.lblGiaTri.Name = "lblGiaTri";
            this.lblGiaTri.Text = "Giá trị";
            // 
            // txtGiaTri
            // 
            this.txtGiaTri.AllowEmpty = true;
            this.txtGiaTri.Location = new System.Drawing.Point(110, 85);
            this.txtGiaTri.MaxDecimalFraction = 0;
            this.txtGiaTri.MinValue = 0;
            this.txtGiaTri.MaxValue = int.MaxValue;
            this.txtGiaTri.Name = "txtGiaTri";
            this.txtGiaTri.ShowSeparator = false;
            this.txtGiaTri.Size = new System.Drawing.Size(80, 20);
            this.txtGiaTri.TabIndex = 2;
            // 
            // lblKieuDanhMuc
            // 
            this.lblKieuDanhMuc.AutoSize = true;
            this.lblKieuDanhMuc.Location = new System.Drawing.Point(300, 88);
            this.lblKieuDanhMuc.Name = "lblKieuDanhMuc";
            this.lblKieuDanhMuc.Text = "Kiểu danh mục";
            // 
            // txtKieuDanhMuc
            // 
            this.txtKieuDanhMuc.AllowEmpty = true;
            this.txtKieuDanhMuc.Location = new System.Drawing.Point(400, 85);
            this.txtKieuDanhMuc.MaxDecimalFraction = 0;
            this.txtKieuDanhMuc.MinValue = 0;
            this.txtKieuDanhMuc.MaxValue = int.MaxValue;
            this.txtKieuDanhMuc.Name = "txtKieuDanhMuc";
            this.txtKieuDanhMuc.ShowSeparator = false;
            this.txtKieuDanhMuc.Size = new System.Drawing.Size(80, 20);
            this.txtKieuDanhMuc.TabIndex = 3;
            // 
            // grbThongTin
            // 
            this.grbThongTin.Controls.Add(this.lblMaDanhMuc);
            this.grbThongTin.Controls.Add(this.txtMaDanhMuc);
            this.grbThongTin.Controls.Add(this.lblTenDanhMuc);
            this.grbThongTin.Controls.Add(this.txtTenDanhMuc);
            this.grbThongTin.Controls.Add(this.lblGiaTri);
            this.grbThongTin.Controls.Add(this.txtGiaTri);
            this.grbThongTin.Controls.Add(this.lblKieuDanhMuc);
            this.grbThongTin.Controls.Add(this.txtKieuDanhMuc);
            // 
            // FrmDanhMuc
            // 
            this.Name = "FrmDanhMuc";
            this.grbThongTin.ResumeLayout(false);
            this.grbThongTin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colMaDanhMuc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTenDanhMuc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiaTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKieuDanhMuc;
        private System.Windows.Forms.Label lblMaDanhMuc;
        internal System.Windows.Forms.TextBox txtMaDanhMuc;
        private System.Windows.Forms.Label lblTenDanhMuc;
        internal System.Windows.Forms.TextBox txtTenDanhMuc;
        private System.Windows.Forms.Label lblGiaTri;
        internal QuanLyDangPhi.NumberTextBox txtGiaTri;
        private System.Windows.Forms.Label lblKieuDanhMuc;
        internal QuanLyDangPhi.NumberTextBox txtKieuDanhMuc;
    }
}
