/*
 * Keeps the list of ChiDangPhi rows for the current unit (DangBoId) and working year, working
 * through the list-and-edit hooks of FrmCapNhatDanhSach. LayDanhSach picks the rows and
 * DongHienThi turns each into grid cells, in the order of the columns InitializeComponent adds.
 * HienThi fills the fields from a row, or from defaults when there is none. KiemTra returns the
 * first error message, or "" when every field is valid. GhiVao then writes the fields back and
 * stamps the row with the current unit, so the row falls under LayDanhSach's own filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyThuNopDangPhi
{
    /// <summary>
    /// "Nộp đảng phí": what the unit in use remits to its upper unit, ChiDangPhi rows. The
    /// report roll-up FrmTongHopBaoCao reads them by DonViSuDung and period: SoTienChi as paid,
    /// SoTienNopCapTren as due, TrichGiuDonVi as the retention rate.
    /// </summary>
    public class FrmTongHopThuNopDangPhi : FrmCapNhatDanhSach<ChiDangPhi>
    {
        /// <summary>
        /// The same service instance is handed to the base form as Service, so the base form and
        /// this form's queries use one object.
        /// </summary>
        private IChiDangPhiService _ChiDangPhiService = Program.ServiceFactory.GetChiDangPhiService();

        public FrmTongHopThuNopDangPhi()
        {
            Service = _ChiDangPhiService;
            CanDonViSuDung = true;
            InitializeComponent();
        }

        protected override List<ChiDangPhi> LayDanhSach()
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            // The three lists run in parallel: entry i of fields, values and ops together make one
            // condition. Here that gives DonViSuDung = current unit and Nam = working year.
            fields.Add("DonViSuDung"); values.Add(Global.G_DangBo.DangBoId); ops.Add("=");
            fields.Add("Nam"); values.Add(Global.NamLamViec); ops.Add("=");
            // Rows come back ordered by Thang, which keeps each year's months together in the
            // grid.
            return _ChiDangPhiService.List(-1, -1, fields, values, ops, new Order("Thang", true));
        }

        protected override object[] DongHienThi(ChiDangPhi item)
        {
            // The cells must stay in the order of the six grid columns. Thang 3 with Nam N shows
            // as "3/N", and the date is shown day first.
            return new object[] { item.NgayNop.ToString("dd/MM/yyyy"), item.Thang + "/" + item.Nam, HienSo(item.SoTienNopCapTren),
                HienSo(item.SoTienChi), HienSo(item.SoTienTrichGiu), item.NguoiNhan };
        }

        protected override void HienThi(ChiDangPhi item)
        {
            // A null item means a new entry. A blank ChiDangPhi supplies the default amounts and
            // texts, so the lines below need no null checks.
            bool moi = item == null;
            if (moi)
                item = new ChiDangPhi();
            // A NgayNop of DateTime.MaxValue counts as unset and, like a new entry, shows today's
            // date.
            dtpNgayNop.Value = moi || item.NgayNop == DateTime.MaxValue ? DateTime.Today : item.NgayNop;
            HienKyBaoCao(moi, item.KieuBaoCao, item.Thang, item.Nam);
            txtSoTienNopCapTren.Text = item.SoTienNopCapTren.ToString();
            txtSoTienChi.Text = item.SoTienChi.ToString();
            txtSoTienTrichGiu.Text = item.SoTienTrichGiu.ToString();
            txtTrichGiuDonVi.Text = item.TrichGiuDonVi.ToString();
            txtNguoiNop.Text = item.NguoiNop;
            txtNguoiNhan.Text = item.NguoiNhan;
            txtDienGiai.Text = item.DienGiai;
        }

        protected override string KiemTra(ChiDangPhi item)
        {
            // The period is checked before the four number boxes. The first message found is
            // returned, and "" means every check passed.
            string thongBao = KiemTraKyBaoCao();
            if (thongBao != "")
                return thongBao;
            return KiemTraSo(txtSoTienNopCapTren, "Số tiền phải nộp cấp trên", txtSoTienChi, "Số tiền đã nộp",
                txtSoTienTrichGiu, "Số tiền trích giữ", txtTrichGiuDonVi, "Tỷ lệ trích giữ");
        }

        protected override void GhiVao(ChiDangPhi item)
        {
            // DangBoChiId and DonViSuDung both get the current unit. LayDanhSach filters on
            // DonViSuDung, so a saved row shows in this unit's list.
            item.DangBoChiId = Global.G_DangBo.DangBoId;
            item.DonViSuDung = Global.G_DangBo.DangBoId;
            // .Date drops the time of day the picker may carry.
            item.NgayNop = dtpNgayNop.Value.Date;
            item.KieuBaoCao = cboKieuBaoCao.SelectedIndex;
            item.Thang = SoNguyen(txtThang);
            // Quy is derived from Thang, so the stored quarter always follows the month typed.
            item.Quy = ChungTu.Quy(item.Thang);
            item.Nam = SoNguyen(txtNam);
            item.SoTienNopCapTren = So(txtSoTienNopCapTren);
            item.SoTienChi = So(txtSoTienChi);
            item.SoTienTrichGiu = So(txtSoTienTrichGiu);
            // The retention rate is kept as a whole-number percent. Its box is limited through
            // SetConstraints(0, 0, 100) in InitializeComponent.
            item.TrichGiuDonVi = SoNguyen(txtTrichGiuDonVi);
            item.NguoiNop = txtNguoiNop.Text;
            item.NguoiNhan = txtNguoiNhan.Text;
            item.DienGiai = txtDienGiai.Text;
        }

        /// <summary>
        /// The grid column order set here is the order DongHienThi's cells are written in. The
        /// amount boxes sit at x 400, and each row is 26 apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colNgayNop", "Ngày nộp");
            this.dgvDanhSach.Columns.Add("colKy", "Kỳ");
            this.dgvDanhSach.Columns.Add("colSoTienNopCapTren", "Phải nộp cấp trên");
            this.dgvDanhSach.Columns.Add("colSoTienChi", "Đã nộp");
            this.dgvDanhSach.Columns.Add("colSoTienTrichGiu", "Trích giữ");
            this.dgvDanhSach.Columns.Add("colNguoiNhan", "Người nhận");
            // 
            // fields
            // 
            TaoNhan("Ngày nộp", 10, 20);
            this.dtpNgayNop = new System.Windows.Forms.DateTimePicker();
            this.dtpNgayNop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpNgayNop.CustomFormat = "dd/MM/yyyy";
            this.dtpNgayNop.Location = new System.Drawing.Point(160, 20);
            this.dtpNgayNop.Size = new System.Drawing.Size(110, 20);
            this.grbThongTin.Controls.Add(this.dtpNgayNop);
            TaoKyBaoCao(10, 46);
            this.txtNguoiNop = TaoOChu("Người nộp", 10, 124, 32);
            this.txtNguoiNhan = TaoOChu("Người nhận", 10, 150, 32);
            this.txtDienGiai = TaoOChu("Diễn giải", 10, 176, 128);
            this.txtSoTienNopCapTren = TaoOSo("Số tiền phải nộp cấp trên", 400, 20);
            this.txtSoTienChi = TaoOSo("Số tiền đã nộp", 400, 46);
            this.txtSoTienTrichGiu = TaoOSo("Số tiền trích giữ", 400, 72);
            this.txtTrichGiuDonVi = TaoOSo("Tỷ lệ trích giữ (%)", 400, 98);
            this.txtTrichGiuDonVi.SetConstraints(0, 0, 100);
            // 
            // FrmTongHopThuNopDangPhi
            // 
            DatKichThuoc(700, 210);
            this.Name = "FrmTongHopThuNopDangPhi";
            this.Text = "Nộp đảng phí";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These field controls are read by HienThi, KiemTra and GhiVao, and they are created only
        /// in InitializeComponent.
        /// </summary>
        internal System.Windows.Forms.DateTimePicker dtpNgayNop;
        internal NumberTextBox txtSoTienNopCapTren;
        internal NumberTextBox txtSoTienChi;
        internal NumberTextBox txtSoTienTrichGiu;
        internal NumberTextBox txtTrichGiuDonVi;
        internal System.Windows.Forms.TextBox txtNguoiNop;
        internal System.Windows.Forms.TextBox txtNguoiNhan;
        internal System.Windows.Forms.TextBox txtDienGiai;
    }
}
