/*
 * Lists and edits KyBaoCao reporting periods through IKyBaoCaoService, ordered by start time.
 * HienThi copies a row into a name box, a type box and two date pickers, using empty text and
 * today's date when there is no row. GhiVao writes the values back, keeping only the date part,
 * and KiemTra requires just the name.
 */
using System;
using System.Collections.Generic;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyDangBo
{
    /// <summary>
    /// "Kỳ báo cáo": the reporting periods (KyBaoCao rows).
    /// </summary>
    public class FrmKyBaoCao : FrmCapNhatDanhSach<KyBaoCao>
    {
        private IKyBaoCaoService _KyBaoCaoService = Program.ServiceFactory.GetKyBaoCaoService();
        /// <summary>
        /// Setting this after construction changes the list query but not the base Service, which
        /// the constructor copied from the field.
        /// </summary>
        public Lorrelor.QuanLyDangPhi.Service.Interface.IKyBaoCaoService KyBaoCaoService
        {
            get { return _KyBaoCaoService; }
            set { _KyBaoCaoService = value; }
        }

        public FrmKyBaoCao()
        {
            Service = _KyBaoCaoService;
            InitializeComponent();
        }

        protected override List<KyBaoCao> LayDanhSach()
        {
            // Null field and value lists add no conditions; the list is ordered by start time.
            return KyBaoCaoService.List(-1, -1, null, null, new Order("ThoiDiemBatDau", true));
        }

        protected override object[] DongHienThi(KyBaoCao item)
        {
            // Dates use dd/MM/yyyy, the same format as the pickers.
            return new object[] { item.TenKyBaoCao, item.LoaiKyBaoCao,
                item.ThoiDiemBatDau.ToString("dd/MM/yyyy"), item.ThoiDiemKetThuc.ToString("dd/MM/yyyy") };
        }

        protected override void HienThi(KyBaoCao item)
        {
            txtTenKyBaoCao.Text = item == null ? "" : item.TenKyBaoCao;
            txtLoaiKyBaoCao.Text = item == null ? "" : item.LoaiKyBaoCao.ToString();
            dtpThoiDiemBatDau.Value = NgayHienThi(item == null ? DateTime.Today : item.ThoiDiemBatDau);
            dtpThoiDiemKetThuc.Value = NgayHienThi(item == null ? DateTime.Today : item.ThoiDiemKetThuc);
        }

        /// <summary>An unset time (DateTime.MaxValue) is beyond the picker's range.</summary>
        private DateTime NgayHienThi(DateTime ngay)
        {
            // Both pickers are clamped against the start picker's MaxDate, because assigning a
            // Value past a picker's MaxDate throws.
            return ngay > dtpThoiDiemBatDau.MaxDate ? dtpThoiDiemBatDau.MaxDate : ngay;
        }

        protected override string KiemTra(KyBaoCao item)
        {
            // Only the name is checked; the type and dates are taken as entered.
            if (txtTenKyBaoCao.Text.Trim() == "")
                return "Bạn chưa nhập tên kỳ báo cáo";
            return "";
        }

        protected override void GhiVao(KyBaoCao item)
        {
            decimal loai;
            // An empty or non-numeric type box leaves loai at 0, so the type is saved as 0.
            decimal.TryParse(txtLoaiKyBaoCao.Text, out loai);
            item.TenKyBaoCao = txtTenKyBaoCao.Text.Trim();
            item.LoaiKyBaoCao = (int)loai;
            item.ThoiDiemBatDau = dtpThoiDiemBatDau.Value.Date;
            // A date that NgayHienThi clamped is saved back as the picker's MaxDate date, not as
            // DateTime.MaxValue.
            item.ThoiDiemKetThuc = dtpThoiDiemKetThuc.Value.Date;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.colTenKyBaoCao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLoaiKyBaoCao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThoiDiemBatDau = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThoiDiemKetThuc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTenKyBaoCao = new System.Windows.Forms.Label();
            this.txtTenKyBaoCao = new System.Windows.Forms.TextBox();
            this.lblLoaiKyBaoCao = new System.Windows.Forms.Label();
            this.txtLoaiKyBaoCao = new QuanLyDangPhi.NumberTextBox();
            this.lblThoiDiemBatDau = new System.Windows.Forms.Label();
            this.dtpThoiDiemBatDau = new System.Windows.Forms.DateTimePicker();
            this.lblThoiDiemKetThuc = new System.Windows.Forms.Label();
            this.dtpThoiDiemKetThuc = new System.Windows.Forms.DateTimePicker();
            this.grbThongTin.SuspendLayout();
            this.SuspendLayout();
            // 
            // colTenKyBaoCao
            // 
            this.colTenKyBaoCao.FillWeight = 50F;
            this.colTenKyBaoCao.HeaderText = "Tên kỳ báo cáo";
            this.colTenKyBaoCao.Name = "colTenKyBaoCao";
            // 
            // colLoaiKyBaoCao
            // 
            this.colLoaiKyBaoCao.FillWeight = 10F;
            this.colLoaiKyBaoCao.HeaderText = "Loại";
            this.colLoaiKyBaoCao.Name = "colLoaiKyBaoCao";
            // 
            // colThoiDiemBatDau
            // 
            this.colThoiDiemBatDau.FillWeight = 20F;
            this.colThoiDiemBatDau.HeaderText = "Từ ngày";
            this.colThoiDiemBatDau.Name = "colThoiDiemBatDau";
            // 
            // colThoiDiemKetThuc
            // 
            this.colThoiDiemKetThuc.FillWeight = 20F;
            this.colThoiDiemKetThuc.HeaderText = "Đến ngày";
            this.colThoiDiemKetThuc.Name = "colThoiDiemKetThuc";
            this.dgvDanhSach.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTenKyBaoCao,
            this.colLoaiKyBaoCao,
            this.colThoiDiemBatDau,
            this.colThoiDiemKetThuc});
            // 
            // lblTenKyBaoCao
            // 
            this.lblTenKyBaoCao.AutoSize = true;
            this.lblTenKyBaoCao.Location = new System.Drawing.Point(15, 28);
            this.lblTenKyBaoCao.Name = "lblTenKyBaoCao";
            this.lblTenKyBaoCao.Text = "Tên kỳ báo cáo";
            // 
            // txtTenKyBaoCao
            // 
            this.txtTenKyBaoCao.Location = new System.Drawing.Point(110, 25);
            this.txtTenKyBaoCao.MaxLength = 100;
            this.txtTenKyBaoCao.Name = "txtTenKyBaoCao";
            this.txtTenKyBaoCao.Size = new System.Drawing.Size(490, 20);
            this.txtTenKyBaoCao.TabIndex = 0;
            // 
            // lblLoaiKyBaoCao
            // 
            this.lblLoaiKyBaoCao.AutoSize = true;
            this.lblLoaiKyBaoCao.Location = new System.Drawing.Point(15, 58);
            this.lblLoaiKyBaoCao.Name = "lblLoaiKyBaoCao";
            this.lblLoaiKyBaoCao.Text = "Loại kỳ báo cáo";
            // 
            // txtLoaiKyBaoCao
            // 
            this.txtLoaiKyBaoCao.AllowEmpty = true;
            this.txtLoaiKyBaoCao.Location = new System.Drawing.Point(110, 55);
            this.txtLoaiKyBaoCao.MaxDecimalFraction = 0;
            this.txtLoaiKyBaoCao.MinValue = 0;
            this.txtLoaiKyBaoCao.MaxValue = int.MaxValue;
            this.txtLoaiKyBaoCao.Name = "txtLoaiKyBaoCao";
            this.txtLoaiKyBaoCao.ShowSeparator = false;
            this.txtLoaiKyBaoCao.Size = new System.Drawing.Size(80, 20);
            this.txtLoaiKyBaoCao.TabIndex = 1;
            // 
            // lblThoiDiemBatDau
            // 
            this.lblThoiDiemBatDau.AutoSize = true;
            this.lblThoiDiemBatDau.Location = new System.Drawing.Point(15, 88);
            this.lblThoiDiemBatDau.Name = "lblThoiDiemBatDau";
            this.lblThoiDiemBatDau.Text = "Từ ngày";
            // 
            // dtpThoiDiemBatDau
            // 
            this.dtpThoiDiemBatDau.CustomFormat = "dd/MM/yyyy";
            this.dtpThoiDiemBatDau.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpThoiDiemBatDau.Location = new System.Drawing.Point(110, 85);
            this.dtpThoiDiemBatDau.Name = "dtpThoiDiemBatDau";
            this.dtpThoiDiemBatDau.Size = new System.Drawing.Size(110, 20);
            this.dtpThoiDiemBatDau.TabIndex = 2;
            // 
            // lblThoiDiemKetThuc
            // 
            this.lblThoiDiemKetThuc.AutoSize = true;
            this.lblThoiDiemKetThuc.Location = new System.Drawing.Point(300, 88);
            this.lblThoiDiemKetThuc.Name = "lblThoiDiemKetThuc";
            this.lblThoiDiemKetThuc.Text = "Đến ngày";
            // 
            // dtpThoiDiemKetThuc
            // 
            this.dtpThoiDiemKetThuc.CustomFormat = "dd/MM/yyyy";
            this.dtpThoiDiemKetThuc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpThoiDiemKetThuc.Location = new System.Drawing.Point(400, 85);
            this.dtpThoiDiemKetThuc.Name = "dtpThoiDiemKetThuc";
            this.dtpThoiDiemKetThuc.Size = new System.Drawing.Size(110, 20);
            this.dtpThoiDiemKetThuc.TabIndex = 3;
            // 
            // grbThongTin
            // 
            this.grbThongTin.Controls.Add(this.lblTenKyBaoCao);
            this.grbThongTin.Controls.Add(this.txtTenKyBaoCao);
            this.grbThongTin.Controls.Add(this.lblLoaiKyBaoCao);
            this.grbThongTin.Controls.Add(this.txtLoaiKyBaoCao);
            this.grbThongTin.Controls.Add(this.lblThoiDiemBatDau);
            this.grbThongTin.Controls.Add(this.dtpThoiDiemBatDau);
            this.grbThongTin.Controls.Add(this.lblThoiDiemKetThuc);
            this.grbThongTin.Controls.Add(this.dtpThoiDiemKetThuc);
            // 
            // FrmKyBaoCao
            // 
            this.Name = "FrmKyBaoCao";
            this.Text = "Quản lý kỳ báo cáo";
            this.grbThongTin.ResumeLayout(false);
            this.grbThongTin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colTenKyBaoCao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLoaiKyBaoCao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThoiDiemBatDau;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThoiDiemKetThuc;
        private System.Windows.Forms.Label lblTenKyBaoCao;
        internal System.Windows.Forms.TextBox txtTenKyBaoCao;
        private System.Windows.Forms.Label lblLoaiKyBaoCao;
        internal QuanLyDangPhi.NumberTextBox txtLoaiKyBaoCao;
        private System.Windows.Forms.Label lblThoiDiemBatDau;
        internal System.Windows.Forms.DateTimePicker dtpThoiDiemBatDau;
        private System.Windows.Forms.Label lblThoiDiemKetThuc;
        internal System.Windows.Forms.DateTimePicker dtpThoiDiemKetThuc;
    }
}
