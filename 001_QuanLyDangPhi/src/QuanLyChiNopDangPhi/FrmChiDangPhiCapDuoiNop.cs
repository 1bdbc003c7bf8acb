/*
 * Records the payments made by the unit in use, filtered to the working year. The base form drives
 * the list, the add, edit and delete buttons, and the save. This class supplies the query, the
 * grid cells, the fields and their check. A new payment is numbered just before it is written: the
 * next sequence number of its unit and year, framed by the voucher prefix and suffix from Global.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyChiNopDangPhi
{
    /// <summary>
    /// "Chi đảng phí": what the unit in use pays out of its fund. S01 reads these rows by
    /// DangBoChiId and period, only with a voucher SoChungTu, and puts the amount (cash SoTienChi,
    /// else transfer SoTienChiChuyenKhoan) in the column of KhoanChi 0–5.
    /// </summary>
    public class FrmChiDangPhiCapDuoiNop : FrmCapNhatDanhSach<ChiDangPhiNew>
    {
        private IChiDangPhiNewService _ChiDangPhiNewService = Program.ServiceFactory.GetChiDangPhiNewService();

        public FrmChiDangPhiCapDuoiNop()
        {
            // The base form's LuuVaoCSDL and XoaKhoiCSDL write and delete through Service.
            Service = _ChiDangPhiNewService;
            // The base Load handler closes the form when there is no unit in use, before
            // NapDanhSach could reach Global.G_DangBo.DangBoId below.
            CanDonViSuDung = true;
            InitializeComponent();
        }

        protected override List<ChiDangPhiNew> LayDanhSach()
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            // Only payments of the unit in use and the working year, ordered by voucher sequence
            // number.
            fields.Add("DangBoChiId"); values.Add(Global.G_DangBo.DangBoId); ops.Add("=");
            fields.Add("Nam"); values.Add(Global.NamLamViec); ops.Add("=");
            return _ChiDangPhiNewService.List(-1, -1, fields, values, ops, new Order("SoTTChungTu", true));
        }

        protected override object[] DongHienThi(ChiDangPhiNew item)
        {
            // The cells follow the seven columns added in InitializeComponent. The period shows as
            // month/year, e.g. Thang 3 and Nam 2 give "3/2".
            return new object[] { item.SoChungTu, item.NgayChi.ToString("dd/MM/yyyy"), item.TextKhoanChi,
                item.Thang + "/" + item.Nam, HienSo(item.SoTienChi), HienSo(item.SoTienChiChuyenKhoan), item.NguoiNhan };
        }

        protected override void HienThi(ChiDangPhiNew item)
        {
            bool moi = item == null;
            if (moi)
                item = new ChiDangPhiNew();
            // A KhoanChi outside the six items leaves nothing chosen, so KiemTra refuses the save
            // until a line is picked.
            cboKhoanChi.SelectedIndex = item.KhoanChi >= 0 && item.KhoanChi < cboKhoanChi.Items.Count ? item.KhoanChi : -1;
            // DateTime.MaxValue counts as an unset date and shows as today.
            dtpNgayChi.Value = moi || item.NgayChi == DateTime.MaxValue ? DateTime.Today : item.NgayChi;
            HienKyBaoCao(moi, item.KieuBaoCao, item.Thang, item.Nam);
            txtSoTienPhaiChi.Text = item.SoTienPhaiChi.ToString();
            txtSoTienChi.Text = item.SoTienChi.ToString();
            txtSoTienChiChuyenKhoan.Text = item.SoTienChiChuyenKhoan.ToString();
            txtNguoiNhan.Text = item.NguoiNhan;
            txtDiaChi.Text = item.DiaChi;
            txtDienGiai.Text = item.DienGiai;
            // A new payment has no number until LuuVaoCSDL gives it one.
            lblSoChungTu.Text = moi ? "(tự động)" : item.SoChungTu;
        }

        protected override string KiemTra(ChiDangPhiNew item)
        {
            // Returns the first failing check only, in the order: line, period, then the three
            // amounts.
            if (cboKhoanChi.SelectedIndex < 0)
                return "Bạn chưa chọn khoản chi";
            string thongBao = KiemTraKyBaoCao();
            if (thongBao != "")
                return thongBao;
            return KiemTraSo(txtSoTienPhaiChi, "Số tiền phải chi", txtSoTienChi, "Số tiền mặt",
                txtSoTienChiChuyenKhoan, "Số tiền chuyển khoản");
        }

        protected override void GhiVao(ChiDangPhiNew item)
        {
            item.DangBoChiId = Global.G_DangBo.DangBoId;
            item.DonViSuDung = Global.G_DangBo.DangBoId;
            // KhoanChi is the list index, so the order of the items in InitializeComponent decides
            // the stored value.
            item.KhoanChi = cboKhoanChi.SelectedIndex;
            item.TextKhoanChi = cboKhoanChi.Text;
            item.NgayChi = dtpNgayChi.Value.Date;
            item.KieuBaoCao = cboKieuBaoCao.SelectedIndex;
            // The parses cannot fail here, because KiemTra has already refused empty or invalid
            // boxes.
            item.Thang = SoNguyen(txtThang);
            // The quarter is derived from the month rather than entered.
            item.Quy = ChungTu.Quy(item.Thang);
            item.Nam = SoNguyen(txtNam);
            item.SoTienPhaiChi = So(txtSoTienPhaiChi);
            item.SoTienChi = So(txtSoTienChi);
            item.SoTienChiChuyenKhoan = So(txtSoTienChiChuyenKhoan);
            item.NguoiNhan = txtNguoiNhan.Text;
            item.DiaChi = txtDiaChi.Text;
            item.DienGiai = txtDienGiai.Text;
        }

        /// <summary>A new payment takes the next voucher of its year for the unit in use.</summary>
        protected override void LuuVaoCSDL(ChiDangPhiNew item)
        {
            // SoTTChungTu 0 marks a payment that was never numbered. An edited payment keeps its
            // number.
            if (item.SoTTChungTu == 0)
            {
                // The count runs per unit (DonViSuDung) and year, so each year of each unit has
                // its own sequence.
                item.SoTTChungTu = ChungTu.SoTiepTheo(_ChiDangPhiNewService, item.DonViSuDung, item.Nam, c => c.SoTTChungTu);
                item.SoChungTu = ChungTu.SoChungTu(Global.TienToChungTuChi, Global.HauToChungTuChi, item.SoTTChungTu);
            }
            base.LuuVaoCSDL(item);
        }

        /// <summary>
        /// Runs after the base constructor has built the grid and the field box. DatKichThuoc comes
        /// after the fields are placed and widens the window to 700, with a field box 235 high and
        /// the buttons below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colSoChungTu", "Số chứng từ");
            this.dgvDanhSach.Columns.Add("colNgayChi", "Ngày chi");
            this.dgvDanhSach.Columns.Add("colKhoanChi", "Khoản chi");
            this.dgvDanhSach.Columns.Add("colKy", "Kỳ");
            this.dgvDanhSach.Columns.Add("colSoTienChi", "Tiền mặt");
            this.dgvDanhSach.Columns.Add("colSoTienChiChuyenKhoan", "Chuyển khoản");
            this.dgvDanhSach.Columns.Add("colNguoiNhan", "Người nhận");
            // 
            // fields: the spending lines in the order of the S01 columns (KhoanChi 0 to 5)
            // 
            this.cboKhoanChi = TaoChon("Khoản chi", 10, 20, "Chi mua báo, tạp chí", "Chi tổ chức đại hội",
                "Chi khen thưởng", "Chi hỗ trợ", "Chi phụ cấp cấp ủy", "Chi khác");
            TaoNhan("Ngày chi", 10, 46);
            this.dtpNgayChi = new System.Windows.Forms.DateTimePicker();
            this.dtpNgayChi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpNgayChi.CustomFormat = "dd/MM/yyyy";
            this.dtpNgayChi.Location = new System.Drawing.Point(160, 46);
            this.dtpNgayChi.Size = new System.Drawing.Size(110, 20);
            this.grbThongTin.Controls.Add(this.dtpNgayChi);
            TaoKyBaoCao(10, 72);
            this.txtNguoiNhan = TaoOChu("Người nhận", 10, 150, 64);
            this.txtDiaChi = TaoOChu("Địa chỉ", 10, 176, 255);
            this.txtDienGiai = TaoOChu("Diễn giải", 10, 202, 128);
            TaoNhan("Số chứng từ", 400, 20);
            this.lblSoChungTu = TaoNhan("", 550, 20);
            this.txtSoTienPhaiChi = TaoOSo("Số tiền phải chi", 400, 46);
            this.txtSoTienChi = TaoOSo("Số tiền mặt", 400, 72);
            this.txtSoTienChiChuyenKhoan = TaoOSo("Số tiền chuyển khoản", 400, 98);
            // 
            // FrmChiDangPhiCapDuoiNop
            // 
            DatKichThuoc(700, 235);
            this.Name = "FrmChiDangPhiCapDuoiNop";
            this.Text = "Chi đảng phí";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.ComboBox cboKhoanChi;
        internal System.Windows.Forms.DateTimePicker dtpNgayChi;
        internal NumberTextBox txtSoTienPhaiChi;
        internal NumberTextBox txtSoTienChi;
        internal NumberTextBox txtSoTienChiChuyenKhoan;
        internal System.Windows.Forms.TextBox txtNguoiNhan;
        internal System.Windows.Forms.TextBox txtDiaChi;
        internal System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label lblSoChungTu;
    }
}
