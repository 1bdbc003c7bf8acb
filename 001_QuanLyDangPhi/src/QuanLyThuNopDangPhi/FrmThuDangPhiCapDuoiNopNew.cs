/*
 * Records fees that lower units pay to the unit in use during the working year. LayDanhSach first
 * refills cboDangBoNop with units whose DangBoCapTrenId is the current unit, then loads the
 * receipts whose DonViSuDung is that unit and whose Nam is the working year, ordered by
 * SoTTChungTu. The grid looks up payer names in that picker, so the picker has to be filled before
 * rows are shown. HienThi, KiemTra and GhiVao move values between the entity and the controls, and
 * LuuVaoCSDL gives a new receipt its voucher number before the base save.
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
    /// "Thu đảng phí": the fees the lower units pay to the unit in use. S03 and S04 read these
    /// rows by DangBoNopId and period: amount due SoTienPhaiThu, paid in cash SoTienThu or by
    /// transfer SoTienThuChuyenKhoan, voucher SoChungTu; FrmTongHopBaoCao reads them by
    /// DonViSuDung.
    /// </summary>
    public class FrmThuDangPhiCapDuoiNopNew : FrmCapNhatDanhSach<ThuDangPhi>
    {
        private IThuDangPhiService _ThuDangPhiService = Program.ServiceFactory.GetThuDangPhiService();
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();

        public FrmThuDangPhiCapDuoiNopNew()
        {
            Service = _ThuDangPhiService;
            CanDonViSuDung = true;
            InitializeComponent();
        }

        protected override List<ThuDangPhi> LayDanhSach()
        {
            // The lower units are read again with the list, so a unit added meanwhile can be chosen.
            cboDangBoNop.Items.Clear();
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("DangBoCapTrenId"); values.Add(Global.G_DangBo.DangBoId); ops.Add("=");
            foreach (DangBo dangBo in _DangBoService.List(-1, -1, fields, values, ops))
                cboDangBoNop.Items.Add(dangBo);

            IList fields1 = new ArrayList();
            IList values1 = new ArrayList();
            IList ops1 = new ArrayList();
            fields1.Add("DonViSuDung"); values1.Add(Global.G_DangBo.DangBoId); ops1.Add("=");
            fields1.Add("Nam"); values1.Add(Global.NamLamViec); ops1.Add("=");
            return _ThuDangPhiService.List(-1, -1, fields1, values1, ops1, new Order("SoTTChungTu", true));
        }

        /// <summary>
        /// Searches the picker rather than the service; a payer that is no longer a lower unit
        /// shows as "".
        /// </summary>
        private string TenDangBo(int dangBoId)
        {
            foreach (DangBo dangBo in cboDangBoNop.Items)
                if (dangBo.DangBoId == dangBoId)
                    return dangBo.TenDangBo;
            return "";
        }

        protected override object[] DongHienThi(ThuDangPhi item)
        {
            // The period column is Thang, a slash, then Nam, so month 3 of year N reads "3/N".
            return new object[] { item.SoChungTu, item.NgayThu.ToString("dd/MM/yyyy"), TenDangBo(item.DangBoNopId),
                item.Thang + "/" + item.Nam, HienSo(item.SoTienPhaiThu), HienSo(item.SoTienThu), HienSo(item.SoTienThuChuyenKhoan) };
        }

        protected override void HienThi(ThuDangPhi item)
        {
            bool moi = item == null;
            if (moi)
                item = new ThuDangPhi();
            // Cleared first so that a new receipt, or a payer missing from the list, shows no
            // selection, which KiemTra then rejects.
            cboDangBoNop.SelectedIndex = -1;
            for (int i = 0; i < cboDangBoNop.Items.Count; i++)
                if (((DangBo)cboDangBoNop.Items[i]).DangBoId == item.DangBoNopId)
                    cboDangBoNop.SelectedIndex = i;
            // DateTime.MaxValue is treated as an unset date, and today's date is shown instead.
            dtpNgayThu.Value = moi || item.NgayThu == DateTime.MaxValue ? DateTime.Today : item.NgayThu;
            HienKyBaoCao(moi, item.KieuBaoCao, item.Thang, item.Nam);
            txtSoDangVienDangBo.Text = item.SoDangVienDangBo.ToString();
            txtTongSoDangVien.Text = item.TongSoDangVien.ToString();
            txtSoTienPhaiThu.Text = item.SoTienPhaiThu.ToString();
            txtSoTienThu.Text = item.SoTienThu.ToString();
            txtSoTienThuChuyenKhoan.Text = item.SoTienThuChuyenKhoan.ToString();
            txtTrichGiuDangBo.Text = item.TrichGiuDangBo.ToString();
            txtSoTienTrichGiuDangBo.Text = item.SoTienTrichGiuDangBo.ToString();
            txtNguoiNop.Text = item.NguoiNop;
            txtDienGiai.Text = item.DienGiai;
            // The voucher number is assigned only at save time, so a new receipt shows a
            // placeholder.
            lblSoChungTu.Text = moi ? "(tự động)" : item.SoChungTu;
        }

        protected override string KiemTra(ThuDangPhi item)
        {
            // Must run before GhiVao, which casts the selected item without a null test.
            if (cboDangBoNop.SelectedItem == null)
                return "Bạn chưa chọn đảng bộ nộp";
            string thongBao = KiemTraKyBaoCao();
            if (thongBao != "")
                return thongBao;
            return KiemTraSo(txtSoDangVienDangBo, "Số đảng viên", txtTongSoDangVien, "Số đảng viên đã nộp",
                txtSoTienPhaiThu, "Số tiền phải nộp", txtSoTienThu, "Số tiền mặt",
                txtSoTienThuChuyenKhoan, "Số tiền chuyển khoản", txtTrichGiuDangBo, "Tỷ lệ trích giữ",
                txtSoTienTrichGiuDangBo, "Số tiền trích giữ");
        }

        protected override void GhiVao(ThuDangPhi item)
        {
            item.DangBoNopId = ((DangBo)cboDangBoNop.SelectedItem).DangBoId;
            // This is the value LayDanhSach filters on, so a receipt appears only under the unit
            // that entered it.
            item.DonViSuDung = Global.G_DangBo.DangBoId;
            // The time part is dropped so that only the day is stored.
            item.NgayThu = dtpNgayThu.Value.Date;
            item.KieuBaoCao = cboKieuBaoCao.SelectedIndex;
            item.Thang = SoNguyen(txtThang);
            // The quarter is derived from the month rather than entered.
            item.Quy = ChungTu.Quy(item.Thang);
            item.Nam = SoNguyen(txtNam);
            item.SoDangVienDangBo = SoNguyen(txtSoDangVienDangBo);
            item.TongSoDangVien = SoNguyen(txtTongSoDangVien);
            item.SoTienPhaiThu = So(txtSoTienPhaiThu);
            item.SoTienThu = So(txtSoTienThu);
            item.SoTienThuChuyenKhoan = So(txtSoTienThuChuyenKhoan);
            // An integer percentage limited by the field to 0–100; SoTienTrichGiuDangBo is entered
            // separately and is not computed from it here.
            item.TrichGiuDangBo = SoNguyen(txtTrichGiuDangBo);
            item.SoTienTrichGiuDangBo = So(txtSoTienTrichGiuDangBo);
            item.NguoiNop = txtNguoiNop.Text;
            item.DienGiai = txtDienGiai.Text;
        }

        /// <summary>A new receipt takes the next voucher of its year for the unit in use.</summary>
        protected override void LuuVaoCSDL(ThuDangPhi item)
        {
            // SoTTChungTu 0 marks a receipt that has no number yet, so edits keep their number.
            // The next number is computed by ChungTu.SoTiepTheo from the unit, the year and
            // SoTTChungTu, and the printed SoChungTu is built from the global prefix and suffix
            // around it.
            if (item.SoTTChungTu == 0)
            {
                item.SoTTChungTu = ChungTu.SoTiepTheo(_ThuDangPhiService, item.DonViSuDung, item.Nam, c => c.SoTTChungTu);
                item.SoChungTu = ChungTu.SoChungTu(Global.TienToChungTuThu, Global.HauToChungTuThu, item.SoTTChungTu);
            }
            // Numbering happens before the base save so the number is stored along with the rest
            // of the receipt.
            base.LuuVaoCSDL(item);
        }

        /// <summary>
        /// The seven grid columns follow the seven values returned by DongHienThi.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colSoChungTu", "Số chứng từ");
            this.dgvDanhSach.Columns.Add("colNgayThu", "Ngày thu");
            this.dgvDanhSach.Columns.Add("colDangBoNop", "Đảng bộ nộp");
            this.dgvDanhSach.Columns.Add("colKy", "Kỳ");
            this.dgvDanhSach.Columns.Add("colSoTienPhaiThu", "Phải nộp");
            this.dgvDanhSach.Columns.Add("colSoTienThu", "Tiền mặt");
            this.dgvDanhSach.Columns.Add("colSoTienThuChuyenKhoan", "Chuyển khoản");
            // 
            // fields
            // 
            this.cboDangBoNop = TaoChon("Đảng bộ nộp", 10, 20);
            this.cboDangBoNop.DisplayMember = "TenDangBo";
            TaoNhan("Ngày thu", 10, 46);
            this.dtpNgayThu = new System.Windows.Forms.DateTimePicker();
            this.dtpNgayThu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpNgayThu.CustomFormat = "dd/MM/yyyy";
            this.dtpNgayThu.Location = new System.Drawing.Point(160, 46);
            this.dtpNgayThu.Size = new System.Drawing.Size(110, 20);
            this.grbThongTin.Controls.Add(this.dtpNgayThu);
            TaoKyBaoCao(10, 72);
            this.txtSoDangVienDangBo = TaoOSo("Số đảng viên", 10, 150);
            this.txtSoDangVienDangBo.SetConstraints(0, 0, int.MaxValue);
            this.txtTongSoDangVien = TaoOSo("Số đảng viên đã nộp", 10, 176);
            this.txtTongSoDangVien.SetConstraints(0, 0, int.MaxValue);
            this.txtNguoiNop = TaoOChu("Người nộp", 10, 202, 64);
            this.txtDienGiai = TaoOChu("Diễn giải", 10, 228, 128);
            TaoNhan("Số chứng từ", 400, 20);
            this.lblSoChungTu = TaoNhan("", 550, 20);
            this.txtSoTienPhaiThu = TaoOSo("Số tiền phải nộp", 400, 46);
            this.txtSoTienThu = TaoOSo("Số tiền mặt", 400, 72);
            this.txtSoTienThuChuyenKhoan = TaoOSo("Số tiền chuyển khoản", 400, 98);
            this.txtTrichGiuDangBo = TaoOSo("Tỷ lệ trích giữ (%)", 400, 124);
            this.txtTrichGiuDangBo.SetConstraints(0, 0, 100);
            this.txtSoTienTrichGiuDangBo = TaoOSo("Số tiền trích giữ", 400, 150);
            // 
            // FrmThuDangPhiCapDuoiNopNew
            // 
            DatKichThuoc(700, 260);
            this.Name = "FrmThuDangPhiCapDuoiNopNew";
            this.Text = "Thu đảng phí";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.ComboBox cboDangBoNop;
        internal System.Windows.Forms.DateTimePicker dtpNgayThu;
        internal NumberTextBox txtSoDangVienDangBo;
        internal NumberTextBox txtTongSoDangVien;
        internal NumberTextBox txtSoTienPhaiThu;
        internal NumberTextBox txtSoTienThu;
        internal NumberTextBox txtSoTienThuChuyenKhoan;
        internal NumberTextBox txtTrichGiuDangBo;
        internal NumberTextBox txtSoTienTrichGiuDangBo;
        internal System.Windows.Forms.TextBox txtNguoiNop;
        internal System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label lblSoChungTu;
    }
}
