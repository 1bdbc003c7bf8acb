/*
 * Lists, shows, validates and writes DuToanThuChi records for the unit in use and the working
 * year, as overrides of FrmCapNhatDanhSach. The ten lines of figures sit in oSo, a grid with one
 * row per entry of cacDong and two columns: column 0 holds the dự toán (DT) value and column 1 the
 * được duyệt (DD) value. Rows 0–3 are income and rows 4–9 are spending. HienThi fills the grid
 * from the entity, KiemTra checks it row by row, and GhiVao reads it back and recomputes both
 * totals. Because of this, the order of cacDong must match the field order used in those three
 * methods and in DongHienThi.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyQuy
{
    /// <summary>
    /// "Dự toán thu - chi tài chính" (DT01): the budget DuToanThuChi of the unit in use for a
    /// period, the DT figures beside the DD figures, with head counts and the wage fund.
    /// DTTongChi and DDTongChi are the sums of their six spending lines.
    /// </summary>
    public class FrmDuToanThuChiDT01 : FrmCapNhatDanhSach<DuToanThuChi>
    {
        /// <summary>
        /// Obtained once per form; the constructor also hands it to the base class through Service.
        /// </summary>
        private IDuToanThuChiService _DuToanThuChiService = Program.ServiceFactory.GetDuToanThuChiService();

        public FrmDuToanThuChiDT01()
        {
            Service = _DuToanThuChiService;
            CanDonViSuDung = true;
            InitializeComponent();
        }

        /// <summary>
        /// Only the current unit's records for Global.NamLamViec are loaded, ordered by Thang.
        /// </summary>
        protected override List<DuToanThuChi> LayDanhSach()
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("DangBoid"); values.Add(Global.G_DangBo.DangBoId); ops.Add("=");
            fields.Add("Nam"); values.Add(Global.NamLamViec); ops.Add("=");
            return _DuToanThuChiService.List(-1, -1, fields, values, ops, new Order("Thang", true));
        }

        protected override object[] DongHienThi(DuToanThuChi item)
        {
            // KieuBaoCao selects the period label: 0 gives the month, 1 the quarter and 2 the
            // year. Any other value falls back to the month label, so KieuBaoCao 1 with Quy 3
            // shows "Quý 3".
            string[] kieu = new string[] { "Tháng " + item.Thang, "Quý " + item.Quy, "Năm" };
            // Income columns are computed here from the four income fields, while spending columns
            // use the stored totals. For example, ThuNoiBo 100, DangPhiDuocTrichLai 50,
            // KinhPhiDuocCapCL 0 and ThuKhac 25 show 175.
            return new object[] { kieu[item.KieuBaoCao >= 0 && item.KieuBaoCao <= 2 ? item.KieuBaoCao : 0], item.Nam,
                HienSo(item.DTThuNoiBo + item.DTDangPhiDuocTrichLai + item.DTKinhPhiDuocCapCL + item.DTThuKhac), HienSo(item.DTTongChi),
                HienSo(item.DDThuNoiBo + item.DDDangPhiDuocTrichLai + item.DDKinhPhiDuocCapCL + item.DDThuKhac), HienSo(item.DDTongChi) };
        }

        protected override void HienThi(DuToanThuChi item)
        {
            // A null item means a new record; a fresh entity supplies the values shown.
            bool moi = item == null;
            if (moi)
                item = new DuToanThuChi();
            // The flag lets the period controls treat a new record differently from an existing
            // one.
            HienKyBaoCao(moi, item.KieuBaoCao, item.Thang, item.Nam);
            txtTongSoDangVien.Text = item.TongSoDangVien.ToString();
            txtSoChiBoTrucThuoc.Text = item.SoChiBoTrucThuoc.ToString();
            txtSoChiBoCoSo.Text = item.SoChiBoCoSo.ToString();
            txtTongSoCbnv.Text = item.TongSoCbnv.ToString();
            txtSoCapUyVien.Text = item.SoCapUyVien;
            txtTongQuyTienLuong.Text = item.TongQuyTienLuong.ToString();
            // The first index is the row in cacDong, the second picks DT (0) or DD (1).
            oSo[0, 0].Text = item.DTThuNoiBo.ToString(); oSo[0, 1].Text = item.DDThuNoiBo.ToString();
            oSo[1, 0].Text = item.DTDangPhiDuocTrichLai.ToString(); oSo[1, 1].Text = item.DDDangPhiDuocTrichLai.ToString();
            oSo[2, 0].Text = item.DTKinhPhiDuocCapCL.ToString(); oSo[2, 1].Text = item.DDKinhPhiDuocCapCL.ToString();
            oSo[3, 0].Text = item.DTThuKhac.ToString(); oSo[3, 1].Text = item.DDThuKhac.ToString();
            oSo[4, 0].Text = item.DTChiMuaBaoTapChi.ToString(); oSo[4, 1].Text = item.DDChiMuaBaoTapChi.ToString();
            oSo[5, 0].Text = item.DTChiToChucDaiHoi.ToString(); oSo[5, 1].Text = item.DDChiToChucDaiHoi.ToString();
            oSo[6, 0].Text = item.DTChiKhenThuong.ToString(); oSo[6, 1].Text = item.DDChiKhenThuong.ToString();
            oSo[7, 0].Text = item.DTChiHoTro.ToString(); oSo[7, 1].Text = item.DDChiHoTro.ToString();
            oSo[8, 0].Text = item.DTChiPhuCapCapUy.ToString(); oSo[8, 1].Text = item.DDChiPhuCapCapUy.ToString();
            oSo[9, 0].Text = item.DTChiKhac.ToString(); oSo[9, 1].Text = item.DDChiKhac.ToString();
            // These labels show the totals stored on the entity; typing in the cells does not
            // change them in this code.
            lblDTTongChi.Text = HienSo(item.DTTongChi);
            lblDDTongChi.Text = HienSo(item.DDTongChi);
        }

        /// <summary>
        /// Returns the first problem found, or "" when everything passes. The period is checked
        /// first, then the head counts and wage fund, then each cell in row order with DT before
        /// DD, giving messages such as "Chi khác (được duyệt)".
        /// </summary>
        protected override string KiemTra(DuToanThuChi item)
        {
            string thongBao = KiemTraKyBaoCao();
            if (thongBao == "")
                thongBao = KiemTraSo(txtTongSoDangVien, "Tổng số đảng viên", txtSoChiBoTrucThuoc, "Số chi bộ trực thuộc",
                    txtSoChiBoCoSo, "Số chi bộ cơ sở", txtTongSoCbnv, "Tổng số cán bộ, nhân viên", txtTongQuyTienLuong, "Tổng quỹ tiền lương");
            // Both loop conditions stop as soon as a message is set, so only the first bad cell is
            // reported.
            for (int dong = 0; dong < cacDong.Length && thongBao == ""; dong++)
                for (int cot = 0; cot < 2 && thongBao == ""; cot++)
                    thongBao = KiemTraSo(oSo[dong, cot], cacDong[dong] + (cot == 0 ? " (dự toán)" : " (được duyệt)"));
            return thongBao;
        }

        protected override void GhiVao(DuToanThuChi item)
        {
            // The unit's identity is copied from Global.G_DangBo, so a record always belongs to
            // the unit in use.
            item.DangBoid = Global.G_DangBo.DangBoId;
            item.MaDangBo = Global.G_DangBo.MaDangBo;
            item.KyHieuDangBo = Global.G_DangBo.KyHieu;
            item.TenDangBo = Global.G_DangBo.TenDangBo;
            item.KieuBaoCao = cboKieuBaoCao.SelectedIndex;
            item.Thang = SoNguyen(txtThang);
            // The quarter is derived from the month rather than entered.
            item.Quy = ChungTu.Quy(item.Thang);
            item.Nam = SoNguyen(txtNam);
            item.TongSoDangVien = SoNguyen(txtTongSoDangVien);
            item.SoChiBoTrucThuoc = SoNguyen(txtSoChiBoTrucThuoc);
            item.SoChiBoCoSo = SoNguyen(txtSoChiBoCoSo);
            item.TongSoCbnv = SoNguyen(txtTongSoCbnv);
            // Kept as free text, unlike the other head counts.
            item.SoCapUyVien = txtSoCapUyVien.Text;
            item.TongQuyTienLuong = So(txtTongQuyTienLuong);
            item.DTThuNoiBo = So(oSo[0, 0]); item.DDThuNoiBo = So(oSo[0, 1]);
            item.DTDangPhiDuocTrichLai = So(oSo[1, 0]); item.DDDangPhiDuocTrichLai = So(oSo[1, 1]);
            item.DTKinhPhiDuocCapCL = So(oSo[2, 0]); item.DDKinhPhiDuocCapCL = So(oSo[2, 1]);
            item.DTThuKhac = So(oSo[3, 0]); item.DDThuKhac = So(oSo[3, 1]);
            item.DTChiMuaBaoTapChi = So(oSo[4, 0]); item.DDChiMuaBaoTapChi = So(oSo[4, 1]);
            item.DTChiToChucDaiHoi = So(oSo[5, 0]); item.DDChiToChucDaiHoi = So(oSo[5, 1]);
            item.DTChiKhenThuong = So(oSo[6, 0]); item.DDChiKhenThuong = So(oSo[6, 1]);
            item.DTChiHoTro = So(oSo[7, 0]); item.DDChiHoTro = So(oSo[7, 1]);
            item.DTChiPhuCapCapUy = So(oSo[8, 0]); item.DDChiPhuCapCapUy = So(oSo[8, 1]);
            item.DTChiKhac = So(oSo[9, 0]); item.DDChiKhac = So(oSo[9, 1]);
            // Only rows 4–9 are summed. For example, 10 + 20 + 0 + 5 + 0 + 15 gives DTTongChi 50;
            // the income rows are never stored as a total.
            item.DTTongChi = item.DTChiMuaBaoTapChi + item.DTChiToChucDaiHoi + item.DTChiKhenThuong + item.DTChiHoTro + item.DTChiPhuCapCapUy + item.DTChiKhac;
            item.DDTongChi = item.DDChiMuaBaoTapChi + item.DDChiToChucDaiHoi + item.DDChiKhenThuong + item.DDChiHoTro + item.DDChiPhuCapCapUy + item.DDChiKhac;
        }

        /// <summary>
        /// Each entry's position is its oSo row and labels its validation message, so reordering
        /// the entries changes which entity field each row maps to.
        /// </summary>
        private static readonly string[] cacDong = new string[] { "Thu nội bộ", "Đảng phí được trích lại", "Kinh phí được cấp",
            "Thu khác", "Chi mua báo, tạp chí", "Chi tổ chức đại hội", "Chi khen thưởng", "Chi hỗ trợ", "Chi phụ cấp cấp ủy", "Chi khác" };

        /// <summary>
        /// The six grid columns follow the six values of DongHienThi. Figure rows start at y 44 and
        /// are spaced 26 apart, so row 9 sits at 278 and the "Tổng chi" row at 304.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colKy", "Kỳ");
            this.dgvDanhSach.Columns.Add("colNam", "Năm");
            this.dgvDanhSach.Columns.Add("colDTThu", "Dự toán thu");
            this.dgvDanhSach.Columns.Add("colDTTongChi", "Dự toán chi");
            this.dgvDanhSach.Columns.Add("colDDThu", "Được duyệt thu");
            this.dgvDanhSach.Columns.Add("colDDTongChi", "Được duyệt chi");
            // 
            // fields: period and head counts on the left, the two sets of figures on the right
            // 
            TaoKyBaoCao(10, 20);
            this.txtTongSoDangVien = TaoOSo("Tổng số đảng viên", 10, 98);
            this.txtSoChiBoTrucThuoc = TaoOSo("Số chi bộ trực thuộc", 10, 124);
            this.txtSoChiBoCoSo = TaoOSo("Số chi bộ cơ sở", 10, 150);
            this.txtTongSoCbnv = TaoOSo("Tổng số cán bộ, nhân viên", 10, 176);
            this.txtTongSoDangVien.SetConstraints(0, 0, int.MaxValue);
            this.txtSoChiBoTrucThuoc.SetConstraints(0, 0, int.MaxValue);
            this.txtSoChiBoCoSo.SetConstraints(0, 0, int.MaxValue);
            this.txtTongSoCbnv.SetConstraints(0, 0, int.MaxValue);
            this.txtSoCapUyVien = TaoOChu("Số cấp ủy viên", 10, 202, 128);
            this.txtSoCapUyVien.Size = new System.Drawing.Size(110, 20);
            this.txtTongQuyTienLuong = TaoOSo("Tổng quỹ tiền lương", 10, 228);
            TaoNhan("Dự toán", 450, 20);
            TaoNhan("Được duyệt", 570, 20);
            this.oSo = new NumberTextBox[cacDong.Length, 2];
            for (int dong = 0; dong < cacDong.Length; dong++)
            {
                TaoNhan(cacDong[dong], 290, 44 + dong * 26);
                this.oSo[dong, 0] = TaoOSo(null, 290, 44 + dong * 26);
                this.oSo[dong, 1] = TaoOSo(null, 410, 44 + dong * 26);
            }
            TaoNhan("Tổng chi", 290, 44 + cacDong.Length * 26);
            this.lblDTTongChi = TaoNhan("0", 450, 44 + cacDong.Length * 26);
            this.lblDDTongChi = TaoNhan("0", 570, 44 + cacDong.Length * 26);
            // 
            // FrmDuToanThuChiDT01
            // 
            DatKichThuoc(700, 340);
            this.Name = "FrmDuToanThuChiDT01";
            this.Text = "Dự toán thu - chi tài chính";
            this.ResumeLayout(false);
        }

        internal NumberTextBox txtTongSoDangVien;
        internal NumberTextBox txtSoChiBoTrucThuoc;
        internal NumberTextBox txtSoChiBoCoSo;
        internal NumberTextBox txtTongSoCbnv;
        internal System.Windows.Forms.TextBox txtSoCapUyVien;
        internal NumberTextBox txtTongQuyTienLuong;
        /// <summary>
        /// Sized cacDong.Length × 2 in InitializeComponent; it must exist before HienThi, KiemTra
        /// or GhiVao index into it.
        /// </summary>
        internal NumberTextBox[,] oSo;
        private System.Windows.Forms.Label lblDTTongChi;
        private System.Windows.Forms.Label lblDDTongChi;
    }
}
