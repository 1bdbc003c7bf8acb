/*
 * Keeps the monthly TongHopThuNop rows of the current unit, with each figure split over three
 * sectors. The figures are held in an 8×3 grid of number boxes, oSo, whose rows follow cacDong and
 * whose columns follow cacCot. HienThi and GhiVao both map that grid to the entity fields by the
 * same indexes. CuaThang runs the one query used both for the list and for the one-row-per-month
 * check in KiemTra. GhiVao fills in the unit's identity from Global.G_DangBo and works out the
 * unit totals as the sums of the sectors.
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
    /// "Tổng hợp đảng phí": the monthly summary TongHopThuNop of the unit in use, one row per
    /// Thang / Nam / MaDangBo, by sector (Xp, Dn, K). These are the rows the roll-up of the upper
    /// unit sums, the export sends, and S01, S02, B01 read per sector.
    /// </summary>
    public class SoTongThuNopDangPhi : FrmCapNhatDanhSach<TongHopThuNop>
    {
        /// <summary>
        /// The same instance is set as the base form's Service in the constructor.
        /// </summary>
        private ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();

        public SoTongThuNopDangPhi()
        {
            Service = _TongHopThuNopService;
            CanDonViSuDung = true;
            InitializeComponent();
        }

        /// <summary>
        /// Rows are matched on MaDangBo, not on the unit id. A thang of 0 or less drops the month
        /// condition. For example, CuaThang(0, N) returns every month of year N, while CuaThang(5,
        /// N) returns only May.
        /// </summary>
        private List<TongHopThuNop> CuaThang(int thang, int nam)
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("MaDangBo"); values.Add(Global.G_DangBo.MaDangBo); ops.Add("=");
            fields.Add("Nam"); values.Add(nam); ops.Add("=");
            if (thang > 0)
            {
                fields.Add("Thang"); values.Add(thang); ops.Add("=");
            }
            return _TongHopThuNopService.List(-1, -1, fields, values, ops, new Order("Thang", true));
        }

        protected override List<TongHopThuNop> LayDanhSach()
        {
            // Month 0 lists the whole working year.
            return CuaThang(0, Global.NamLamViec);
        }

        protected override object[] DongHienThi(TongHopThuNop item)
        {
            // The last two cells add up the three sectors at display time. For example, Xp 100, Dn
            // 50 and K 0 show as 150. The cells must stay in the order of the eight grid columns.
            return new object[] { item.Thang, item.Quy, item.Nam, item.TongSoDangVien, item.TongSoDaNop, HienSo(item.SoTienDaThu),
                HienSo(item.XPKinhPhiDuocCap + item.DNKinhPhiDuocCap + item.KKinhPhiDuocCap), HienSo(item.XPThuKhac + item.DNThuKhac + item.KThuKhac) };
        }

        protected override void HienThi(TongHopThuNop item)
        {
            bool moi = item == null;
            if (moi)
                item = new TongHopThuNop();
            // A new entry starts at the current month. The year is NamLamViec, or this year when
            // NamLamViec is 0 or less.
            txtThang.Text = (moi ? DateTime.Today.Month : item.Thang).ToString();
            txtNam.Text = (moi ? (Global.NamLamViec > 0 ? Global.NamLamViec : DateTime.Today.Year) : item.Nam).ToString();
            // oSo[row, column] is indexed by cacDong and then cacCot. Column 0 is Xp, 1 is Dn and
            // 2 is K. GhiVao must use the same mapping, or figures would be saved under another
            // sector.
            oSo[0, 0].Text = item.XpTongSoDangVien.ToString(); oSo[0, 1].Text = item.DnTongSoDangVien.ToString(); oSo[0, 2].Text = item.KtongSoDangVien.ToString();
            oSo[1, 0].Text = item.XpTongSoDaNop.ToString(); oSo[1, 1].Text = item.DnTongSoDaNop.ToString(); oSo[1, 2].Text = item.KtongSoDaNop.ToString();
            oSo[2, 0].Text = item.XpSoTienDaThu.ToString(); oSo[2, 1].Text = item.DnSoTienDaThu.ToString(); oSo[2, 2].Text = item.KsoTienDaThu.ToString();
            oSo[3, 0].Text = item.XPTrichGiuChiBoBoPhan.ToString(); oSo[3, 1].Text = item.DNTrichGiuChiBoBoPhan.ToString(); oSo[3, 2].Text = item.KTrichGiuChiBoBoPhan.ToString();
            oSo[4, 0].Text = item.XPTrichGiuChiBoDangBoCoSo.ToString(); oSo[4, 1].Text = item.DNTrichGiuChiBoDangBoCoSo.ToString(); oSo[4, 2].Text = item.KTrichGiuChiBoDangBoCoSo.ToString();
            oSo[5, 0].Text = item.XpSoTienTrichGiu.ToString(); oSo[5, 1].Text = item.DnSoTienTrichGiu.ToString(); oSo[5, 2].Text = item.KsoTienTrichGiu.ToString();
            oSo[6, 0].Text = item.XPKinhPhiDuocCap.ToString(); oSo[6, 1].Text = item.DNKinhPhiDuocCap.ToString(); oSo[6, 2].Text = item.KKinhPhiDuocCap.ToString();
            oSo[7, 0].Text = item.XPThuKhac.ToString(); oSo[7, 1].Text = item.DNThuKhac.ToString(); oSo[7, 2].Text = item.KThuKhac.ToString();
        }

        protected override string KiemTra(TongHopThuNop item)
        {
            // After the period check, all 24 boxes are checked row by row. The first failure
            // returns a label such as "Số tiền đã thu (Doanh nghiệp)".
            string thongBao = KiemTraKyBaoCao();
            if (thongBao != "")
                return thongBao;
            for (int dong = 0; dong < cacDong.Length; dong++)
                for (int cot = 0; cot < cacCot.Length; cot++)
                {
                    thongBao = KiemTraSo(oSo[dong, cot], cacDong[dong] + " (" + cacCot[cot] + ")");
                    if (thongBao != "")
                        return thongBao;
                }
            // One row per month: the roll-up and the reports read a single row of a month.
            foreach (TongHopThuNop coSan in CuaThang(SoNguyen(txtThang), SoNguyen(txtNam)))
                if (item == null || coSan.TongHopThuNopid != item.TongHopThuNopid)
                    return "Tháng " + txtThang.Text + " năm " + txtNam.Text + " đã có số liệu tổng hợp";
            // This is reached only when every box passes and no other row exists for this unit,
            // month and year. While editing, the row itself is skipped because its TongHopThuNopid
            // matches.
            return "";
        }

        protected override void GhiVao(TongHopThuNop item)
        {
            // The unit's identity is copied from Global.G_DangBo at save time. The MaDangBo set
            // here is the field CuaThang filters on.
            item.DangBoid = Global.G_DangBo.DangBoId;
            item.MaDangBo = Global.G_DangBo.MaDangBo;
            item.KyHieuDangBo = Global.G_DangBo.KyHieu;
            item.TenDangBo = Global.G_DangBo.TenDangBo;
            item.Cap = Global.G_DangBo.Cap;
            item.LoaiDangBo = Global.G_DangBo.LoaiDangBo;
            // KieuBaoCao is always stored as 0 here; there is no picker for it on this form.
            item.KieuBaoCao = 0;
            item.Thang = SoNguyen(txtThang);
            item.Quy = ChungTu.Quy(item.Thang);
            item.Nam = SoNguyen(txtNam);
            // The two count rows are read as whole numbers (SoNguyen), and every money row as an
            // amount (So).
            item.XpTongSoDangVien = SoNguyen(oSo[0, 0]); item.DnTongSoDangVien = SoNguyen(oSo[0, 1]); item.KtongSoDangVien = SoNguyen(oSo[0, 2]);
            item.XpTongSoDaNop = SoNguyen(oSo[1, 0]); item.DnTongSoDaNop = SoNguyen(oSo[1, 1]); item.KtongSoDaNop = SoNguyen(oSo[1, 2]);
            item.XpSoTienDaThu = So(oSo[2, 0]); item.DnSoTienDaThu = So(oSo[2, 1]); item.KsoTienDaThu = So(oSo[2, 2]);
            item.XPTrichGiuChiBoBoPhan = So(oSo[3, 0]); item.DNTrichGiuChiBoBoPhan = So(oSo[3, 1]); item.KTrichGiuChiBoBoPhan = So(oSo[3, 2]);
            item.XPTrichGiuChiBoDangBoCoSo = So(oSo[4, 0]); item.DNTrichGiuChiBoDangBoCoSo = So(oSo[4, 1]); item.KTrichGiuChiBoDangBoCoSo = So(oSo[4, 2]);
            item.XpSoTienTrichGiu = So(oSo[5, 0]); item.DnSoTienTrichGiu = So(oSo[5, 1]); item.KsoTienTrichGiu = So(oSo[5, 2]);
            item.XPKinhPhiDuocCap = So(oSo[6, 0]); item.DNKinhPhiDuocCap = So(oSo[6, 1]); item.KKinhPhiDuocCap = So(oSo[6, 2]);
            item.XPThuKhac = So(oSo[7, 0]); item.DNThuKhac = So(oSo[7, 1]); item.KThuKhac = So(oSo[7, 2]);
            // The unit's totals are the sums of its sectors.
            item.TongSoDangVien = item.XpTongSoDangVien + item.DnTongSoDangVien + item.KtongSoDangVien;
            item.TongSoDaNop = item.XpTongSoDaNop + item.DnTongSoDaNop + item.KtongSoDaNop;
            // For example, Xp 1,000,000, Dn 500,000 and K 0 give a SoTienDaThu of 1,500,000. The
            // grid shows these stored totals, while KinhPhiDuocCap and ThuKhac are added up only
            // on display.
            item.SoTienDaThu = item.XpSoTienDaThu + item.DnSoTienDaThu + item.KsoTienDaThu;
        }

        /// <summary>
        /// The lengths of cacDong and cacCot set the size of oSo and the bounds of every loop.
        /// Their order is the index mapping used by HienThi and GhiVao.
        /// </summary>
        private static readonly string[] cacDong = new string[] { "Số đảng viên", "Số đảng viên đã nộp", "Số tiền đã thu",
            "Trích giữ chi bộ bộ phận", "Trích giữ tổ chức cơ sở đảng", "Trích giữ cấp trên cơ sở", "Kinh phí được cấp", "Thu khác" };
        private static readonly string[] cacCot = new string[] { "Xã, phường", "Doanh nghiệp", "Khác" };

        /// <summary>
        /// Row d of oSo is placed at y = 74 + 26·d, so row 7 sits at 256, and column c is placed at
        /// x = 10 + 130·c. The sector headers sit at x = 160 + 130·c. Only rows 0 and 1, the
        /// counts, get SetConstraints(0, 0, int.MaxValue).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colThang", "Tháng");
            this.dgvDanhSach.Columns.Add("colQuy", "Quý");
            this.dgvDanhSach.Columns.Add("colNam", "Năm");
            this.dgvDanhSach.Columns.Add("colTongSoDangVien", "Số đảng viên");
            this.dgvDanhSach.Columns.Add("colTongSoDaNop", "Đã nộp");
            this.dgvDanhSach.Columns.Add("colSoTienDaThu", "Số tiền đã thu");
            this.dgvDanhSach.Columns.Add("colKinhPhiDuocCap", "Kinh phí được cấp");
            this.dgvDanhSach.Columns.Add("colThuKhac", "Thu khác");
            // 
            // fields: month and year, then one row per figure and one column per sector
            // 
            this.txtThang = TaoOSo("Tháng", 10, 20);
            this.txtThang.SetConstraints(0, 1, 12);
            this.txtThang.ShowSeparator = false;
            this.txtNam = TaoOSo("Năm", 300, 20);
            this.txtNam.SetConstraints(0, 1, 9999);
            this.txtNam.ShowSeparator = false;
            this.oSo = new NumberTextBox[cacDong.Length, cacCot.Length];
            for (int cot = 0; cot < cacCot.Length; cot++)
                TaoNhan(cacCot[cot], 160 + cot * 130, 50);
            for (int dong = 0; dong < cacDong.Length; dong++)
            {
                TaoNhan(cacDong[dong], 10, 74 + dong * 26);
                for (int cot = 0; cot < cacCot.Length; cot++)
                {
                    this.oSo[dong, cot] = TaoOSo(null, 10 + cot * 130, 74 + dong * 26);
                    if (dong < 2)
                        this.oSo[dong, cot].SetConstraints(0, 0, int.MaxValue);
                }
            }
            // 
            // SoTongThuNopDangPhi
            // 
            DatKichThuoc(640, 290);
            this.Name = "SoTongThuNopDangPhi";
            this.Text = "Tổng hợp đảng phí";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This grid is built in InitializeComponent as [cacDong.Length, cacCot.Length], which is 8
        /// by 3.
        /// </summary>
        internal NumberTextBox[,] oSo;
    }
}
