/*
 * Tests the financial reports by seeding rows through the services, running each report as the
 * user would, and checking the rows and parameters handed to the report viewer. The constructor
 * cleans the database, saves unit 001 at Cap 3 with PhanTram 30 and upper unit "Tỉnh ủy", plus its
 * lower units A (001001) and B (001002), then sets the static current unit, working year, preparer
 * and place name. Xem opens FrmReport, fills its private filter control through reflection and
 * invokes the private btnXem_Click; Capture runs that call while a timer catches and closes every
 * FrmReportViewer it opens. Money parameters are compared as strings formatted by F. The worked
 * sums in the tests follow from the data of Thu, TongHop and ThuChiData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.BaoCaoTongHop;
using QuanLyDangPhi.Reports;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>
    /// The reports of FrmReport, opened as the menu opens them and built with Xem; each viewer the
    /// report shows is caught, its rows and parameters kept, and closed.
    /// </summary>
    public class ReportsTests
    {
        /// <summary>
        /// One caught viewer: its report type, a copy of the rows it was given, and each
        /// parameter's first value by name.
        /// </summary>
        internal class Shown
        {
            public int Type;
            public IList Rows;
            public Dictionary<string, string> P = new Dictionary<string, string>();
        }

        /// <summary>
        /// donVi is the unit in use; a and b are its lower units.
        /// </summary>
        internal DangBo donVi, a, b;

        public ReportsTests()
        {
            TestDatabase.Clean();
            var dbs = Program.ServiceFactory.GetDangBoService();
            // PhanTram 30 is the 30% that the worked sums of the S01, S02 and BC01 tests apply.
            donVi = dbs.Save(new DangBo { MaDangBo = "001", KyHieu = "T", TenDangBo = "Đảng bộ X", Cap = 3, PhanTram = 30, TenDangBoCapTren = "Tỉnh ủy" });
            a = dbs.Save(new DangBo { MaDangBo = "001001", KyHieu = "A", TenDangBo = "Chi bộ A", DangBoCapTrenId = donVi.DangBoId, Cap = 4 });
            b = dbs.Save(new DangBo { MaDangBo = "001002", KyHieu = "B", TenDangBo = "Chi bộ B", DangBoCapTrenId = donVi.DangBoId, Cap = 4 });
            Global.G_DangBo = donVi;
            Global.NamLamViec = 2026;
            Global.TenNguoiLapBieu = "Nguyễn Văn Lập";
            Global.DiaDanh = "Hà Nội";
        }

        /// <summary>
        /// Report parameters arrive as formatted strings, so expected amounts go through
        /// ReportFormat.Format_Decimal before comparing.
        /// </summary>
        internal static string F(decimal d)
        {
            return ReportFormat.Format_Decimal(d);
        }

        /// <summary>
        /// Saves one 2026 dues payment by a lower unit: owed phaiThu, paid tienMat in cash and
        /// chuyenKhoan by transfer, voucher "PT" + month, dated the 10th; Quy = (thang + 2) / 3
        /// gives 1 for months 1-3 and 2 for months 4-6.
        /// </summary>
        internal void Thu(DangBo d, int thang, decimal phaiThu, decimal tienMat, decimal chuyenKhoan)
        {
            Program.ServiceFactory.GetThuDangPhiService().Save(new ThuDangPhi { DangBoNopId = d.DangBoId, Thang = thang, Quy = (thang + 2) / 3, Nam = 2026, SoTienPhaiThu = phaiThu, SoTienThu = tienMat, SoTienThuChuyenKhoan = chuyenKhoan, SoChungTu = "PT" + thang, NgayThu = new DateTime(2026, thang, 10), DonViSuDung = donVi.DangBoId });
        }

        /// <summary>
        /// Builds an unsaved monthly summary for a lower unit with all amounts zero; callers fill
        /// the fields they need and save it.
        /// </summary>
        internal static TongHopThuNop TongHop(DangBo d, int thang)
        {
            return new TongHopThuNop { DangBoid = d.DangBoId, MaDangBo = d.MaDangBo, TenDangBo = d.TenDangBo, Thang = thang, Quy = (thang + 2) / 3, Nam = 2026 };
        }

        /// <summary>
        /// Seeds summaries: A in January collected 400 with 100 kept at branch level and 10
        /// members; A in February collected 1000 with retentions 100, 200 and 300, 50 granted and
        /// 20 other income; B in March collected 500 with 100 kept and 5 members.
        /// </summary>
        internal void ThuChiData()
        {
            var thn = Program.ServiceFactory.GetTongHopThuNopService();
            TongHopThuNop t = TongHop(a, 1);
            t.XpSoTienDaThu = 400; t.XPTrichGiuChiBoBoPhan = 100; t.XpTongSoDangVien = 10;
            thn.Save(t);
            t = TongHop(a, 2);
            t.XpSoTienDaThu = 1000; t.XpSoTienTrichGiu = 100; t.XPTrichGiuChiBoDangBoCoSo = 200; t.XPTrichGiuChiBoBoPhan = 300;
            t.XpTongSoDangVien = 10; t.XPKinhPhiDuocCap = 50; t.XPThuKhac = 20;
            thn.Save(t);
            t = TongHop(b, 3);
            t.DnSoTienDaThu = 500; t.DNTrichGiuChiBoBoPhan = 100; t.DnTongSoDangVien = 5;
            thn.Save(t);
            // Opening balance of 1000 for the year before the working year.
            Program.ServiceFactory.GetSoDuService().Save(new SoDu { DangBoId = donVi.DangBoId, MaDangBo = "001", Nam = 2025, SoDuName = 1000 });
            var chi = Program.ServiceFactory.GetChiDangPhiNewService();
            // Spending: January 60 of kind 0, March 70 of kind 2 and 40 by transfer of kind 5,
            // April 500 of kind 1 with no voucher number; none of the expected spending totals
            // include the 500.
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Thang = 1, Quy = 1, Nam = 2026, KhoanChi = 0, SoTienChi = 60, SoChungTu = "C1", NgayChi = new DateTime(2026, 1, 5), DienGiai = "Báo" });
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Thang = 3, Quy = 1, Nam = 2026, KhoanChi = 2, SoTienChi = 70, SoChungTu = "C2", NgayChi = new DateTime(2026, 3, 5), DienGiai = "Khen thưởng" });
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Thang = 3, Quy = 1, Nam = 2026, KhoanChi = 5, SoTienChiChuyenKhoan = 40, SoChungTu = "C3", NgayChi = new DateTime(2026, 3, 6), DienGiai = "Khác" });
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Thang = 4, Quy = 2, Nam = 2026, KhoanChi = 1, SoTienChi = 500, SoChungTu = "", NgayChi = new DateTime(2026, 4, 5) });
        }

        /// <summary>
        /// Opens FrmReport as the menu item does, sets the filter, presses Xem and returns what the
        /// viewers were handed.
        /// </summary>
        internal static List<Shown> Xem(string text, string fileName, int giaTri, int kieu, int tuThang, int denThang, int quy = 1, DangBo dangBo = null)
        {
            // Text, FileName and GiaTriBaoCao are set before Show so the form loads for that
            // report.
            FrmReport frm = new FrmReport();
            frm.Text = text;
            frm.FileName = fileName;
            frm.GiaTriBaoCao = giaTri;
            frm.Show();
            // Lets the messages queued by Show run before the filter control is checked.
            Application.DoEvents();
            // The filter control is a private field reached through reflection; it must be visible
            // for this report.
            UCTieuDeLoc loc = (UCTieuDeLoc)typeof(FrmReport).GetField("ucTieuDeLoc1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            Assert.True(loc.Visible);
            // kieu picks the period kind: 0 by month, 1 by quarter, 2 by year; the month range,
            // quarter and year are set whatever the kind.
            loc.cboKieuBaoCao.SelectedIndex = kieu;
            loc.nudTuThang.Value = tuThang;
            loc.nudDenThang.Value = denThang;
            loc.nudQuy.Value = quy;
            loc.nudNam.Value = 2026;
            // Without a unit the combo keeps its default, which the all-units S03 test relies on
            // to get one ledger per lower unit.
            if (dangBo != null)
                loc.cboDangBo.SelectedItem = dangBo;

            List<Shown> shown = Capture(delegate
            {
                // The private click handler is invoked inside Capture so every viewer it opens is
                // caught.
                typeof(FrmReport).GetMethod("btnXem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
            });
            frm.Close();
            return shown;
        }

        /// <summary>Runs act, catching and closing every report viewer it shows.</summary>
        internal static List<Shown> Capture(Action act)
        {
            List<Shown> shown = new List<Shown>();
            // A System.Windows.Forms.Timer ticks on this thread, only while messages are pumped
            // during act; every 20 ms its handler looks for viewers.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += delegate
            {
                // Copied first because closing a viewer changes Application.OpenForms during the
                // loop.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    FrmReportViewer v = f as FrmReportViewer;
                    // Skips forms that are not viewers and viewers that are not visible.
                    if (v == null || !v.Visible)
                        continue;
                    Shown s = new Shown { Type = v._ReportType };
                    // Each viewer fills the list for its report kind; a non-empty list is copied
                    // into Rows, and if several are non-empty the last one wins.
                    foreach (IList l in new IList[] { v._lstSoTHS04, v._lstBCS02DP, v._lstBaoCaoS03, v._lstBCTNB01, v._lstBCS01DP, v._lstBCB01TCD, v._lstBCTH_CapTrenCS })
                        if (l.Count > 0)
                            s.Rows = new ArrayList(l);
                    // Only the first value of each parameter is kept.
                    foreach (var p in v.prReportParameter)
                        s.P[p.Name] = p.Values[0];
                    shown.Add(s);
                    v.Close();
                }
            };
            timer.Start();
            act();
            // Stopped before returning so no later tick catches a viewer of another call.
            timer.Stop();
            return shown;
        }

        [Fact]
        public void S04SumsOwedPaidAndPriorBalancePerLowerUnit()
        {
            // A owes 100 in months 1, 2 and 4 and pays 100, 80 by transfer and 50; B owes and pays
            // 200 in month 2; A carries 30 from 2025.
            Thu(a, 1, 100, 100, 0);
            Thu(a, 2, 100, 0, 80);
            Thu(a, 4, 100, 50, 0);
            Thu(b, 2, 200, 200, 0);
            Program.ServiceFactory.GetSoDuService().Save(new SoDu { DangBoId = a.DangBoId, Nam = 2025, SoDuName = 30 });

            // Months 2 to 4, by month.
            Shown s = Assert.Single(Xem("Sổ tổng hợp thu đảng phí S04", "rptSoTongHopThuTienDangPhiS04.rdlc", 2, 0, 2, 4));
            Assert.Equal(6, s.Type);
            SoTHS04DP ra = (SoTHS04DP)s.Rows[0], rb = (SoTHS04DP)s.Rows[1];
            Assert.Equal("Chi bộ A", ra.TenDonVi);
            // For A: carried 30, owed in the period 200 (months 2 and 4), paid 80 + 50 = 130, owed
            // to date 300, paid to date 230, still owed 30 + 300 - 230 = 100.
            Assert.Equal(new decimal[] { 30, 200, 130, 300, 230, 100 }, new[] { ra.SoDuKyTruoc, ra.SoTienPhaiNop_KyBaoCao, ra.SoTienDaNop_KyBaoCao, ra.SoTienPhaiNop_LuyKe, ra.SoTienDaNop_LuyKe, ra.SoTienConPhaiNop });
            // B paid all it owed.
            Assert.Equal(0, rb.SoTienConPhaiNop);
            // Totals: owed 200 + 200 = 400, paid 130 + 200 = 330, still owed 100 + 0.
            Assert.Equal(F(400), s.P["pTongCongSoTienPhaiNopKyBaoCao"]);
            Assert.Equal(F(330), s.P["pTongCongSoDaNopKyBaoCao"]);
            Assert.Equal(F(100), s.P["pTongCongSoConPhaiNop"]);
            // The expected period text has two spaces after each month number.
            Assert.Equal("Từ tháng 2  đến tháng 4  năm 2026", s.P["pThoiGian"]);
        }
    
        [Fact]
        public void S03ListsEachPaymentOfTheChosenUnitWithRunningBalance()
        {
            // A owes 100 in each of months 1-4 and pays 100, 80 by transfer, 60 and 50.
            Thu(a, 1, 100, 100, 0);
            Thu(a, 2, 100, 0, 80);
            Thu(a, 3, 100, 60, 0);
            Thu(a, 4, 100, 50, 0);
            Thu(b, 2, 200, 200, 0);
            Program.ServiceFactory.GetSoDuService().Save(new SoDu { DangBoId = a.DangBoId, Nam = 2025, SoDuName = 30 });

            // A alone, months 2 to 4 by month; three payments fall in the range.
            Shown s = Assert.Single(Xem("Sổ theo dõi chi tiết S03", "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc", 3, 0, 2, 4, 1, a));
            Assert.Equal(5, s.Type);
            Assert.Equal(3, s.Rows.Count);
            BCS03DP r1 = (BCS03DP)s.Rows[0], r3 = (BCS03DP)s.Rows[1], r2 = (BCS03DP)s.Rows[2];
            // February was paid by transfer, so its voucher is in the transfer column and the cash
            // column is empty.
            Assert.Equal("PT2", r1.ChungTuChuyenKhoan);
            Assert.Equal("", r1.ChungTuTienMat);
            // February: carried 30, owed 100, paid 80, still owed 30 + 100 - 80 = 50.
            Assert.Equal(new decimal[] { 100, 80, 30, 50 }, new[] { r1.SoTien, r1.SoTienDaNop, r1.SoDuKyTruoc, r1.SoTienConPhaiNop });
            // April: carried 50 + (100 - 60) = 90 after March, still owed 90 + 100 - 50 = 140.
            Assert.Equal(new decimal[] { 100, 50, 90, 140 }, new[] { r2.SoTien, r2.SoTienDaNop, r2.SoDuKyTruoc, r2.SoTienConPhaiNop });
            // Both rows of quarter I carry its own totals once; quarter II only its row.
            Assert.Equal(new decimal[] { 200, 140, 200, 140, 100, 50 }, new[] { r1.CongQuyTienPhaiNop, r1.CongQuyTienDaNop, r3.CongQuyTienPhaiNop, r3.CongQuyTienDaNop, r2.CongQuyTienPhaiNop, r2.CongQuyTienDaNop });
            // Owed 3 x 100 = 300 and paid 80 + 60 + 50 = 190 in the range.
            Assert.Equal(F(300), s.P["pTongCongSoTienPhaiNop"]);
            Assert.Equal(F(190), s.P["pTongCongSoTienDaNop"]);
            // By quarter and by year, each row of quarter I carries months 1-3 once.
            foreach (int kieu in new[] { 1, 2 })
                foreach (BCS03DP r in Assert.Single(Xem("Sổ theo dõi chi tiết S03", "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc", 3, kieu, 2, 4, 1, a)).Rows)
                    if (r.Quy == 1)
                        Assert.Equal(new decimal[] { 300, 240 }, new[] { r.CongQuyTienPhaiNop, r.CongQuyTienDaNop });
        }

        [Fact]
        public void S03ForAllUnitsShowsOneLedgerPerLowerUnitByCodeDescending()
        {
            // A owes 100 and 50 in months 2 and 3, paying 80 by transfer and 50; B owes and pays
            // 200 in month 2.
            Thu(a, 2, 100, 0, 80);
            Thu(a, 3, 50, 50, 0);
            Thu(b, 2, 200, 200, 0);
            // By month, quarter and year, each row of quarter I carries its totals once.
            foreach (int kieu in new[] { 0, 1, 2 })
            {
                // No unit chosen, months 2 to 3.
                List<Shown> shown = Xem("Sổ theo dõi chi tiết S03", "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc", 3, kieu, 2, 3);
                // One viewer per lower unit: B, code 001002, comes before A, code 001001.
                Assert.Equal(2, shown.Count);
                // B's first row owes 200.
                Assert.Equal(200m, ((BCS03DP)shown[0].Rows[0]).SoTien);
                Assert.Equal(80m, ((BCS03DP)shown[1].Rows[0]).SoTienDaNop);
                foreach (BCS03DP r in shown[1].Rows)
                    Assert.Equal(new decimal[] { 150, 130 }, new[] { r.CongQuyTienPhaiNop, r.CongQuyTienDaNop });
            }
            // In quarter II each unit's carried balance still starts from its own of the year before.
            Thu(a, 4, 100, 50, 0);
            Thu(b, 4, 100, 50, 0);
            Program.ServiceFactory.GetSoDuService().Save(new SoDu { DangBoId = a.DangBoId, Nam = 2025, SoDuName = 30 });
            // Month 4 in quarter II: A's carried balance is 30 + (100 - 80) + (50 - 50) = 50, with
            // nothing of B's mixed in.
            foreach (int kieu in new[] { 0, 1 })
                Assert.Equal(50m, ((BCS03DP)Xem("Sổ theo dõi chi tiết S03", "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc", 3, kieu, 4, 4, 2)[1].Rows[0]).SoDuKyTruoc);
        }

        [Fact]
        public void S02SumsLowerUnitsSummariesAndTheirRetentions()
        {
            ThuChiData();
            // Months 2 to 4; only A's February and B's March summaries fall in the range.
            Shown s = Assert.Single(Xem("Sổ tổng hợp thu đảng phí S02", "SoTongHopThuDangPhiS02.rdlc", 4, 0, 2, 4));
            Assert.Equal(1, s.Type);
            BCS02DP ra = (BCS02DP)s.Rows[0];
            // A collected 1000 in the period and 400 + 1000 = 1400 to date; lower levels kept 100
            // + 200 + 300 = 600; of the 400 left, 30% = 120 stays and 280 goes up; to date 280 +
            // January's (400 - 100) x 70% = 210 gives 490.
            Assert.Equal(new decimal[] { 1000, 1400, 600, 400, 120, 280, 490 }, new[] { ra.SoTienDaThu_KyBaoCao, ra.SoTienDaThu_LuyKe, ra.SoTienTG_TongSo, ra.DangPhiCapDuoiPhaiNop, ra.DangPhiDuocTrichGiuLai, ra.SoTienNopCapTren, ra.SoTienNopCapTren_LuyKe });
            // Collected by both in the period: 1000 + 500 = 1500.
            Assert.Equal(F(1500), s.P["pTongCongDangPhiThuTuChiBo"]);
            // Retained in all: A 600 + 120, B 100 + (500 - 100) x 30% = 120, together 940.
            Assert.Equal(F(940), s.P["pTongCongDonTrichGiuTongCong_KyBaoCao"]);
            // Owed upward 1500 - 940 = 560; the 1130 to date is 940 plus January's 100 kept at
            // branch level and its 90 share.
            Assert.Equal(F(560), s.P["pTongCongSoTienPhaiNop"]);
            // collected to date 1900 less the retention to date of all levels 1130
            Assert.Equal(F(770), s.P["pTongCongSoTienPhaiNop_LuyKe"]);
        }

        [Fact]
        public void B01SumsTheLowerUnitsCollectionAndRetentions()
        {
            ThuChiData();
            Shown s = Assert.Single(Xem("Báo cáo thu, nộp đảng phí B01", "rptBaoCaoThuNopDangPhiB01.rdlc", 1, 0, 2, 4));
            Assert.Equal((int)FrmReportViewer.ReportType.TongHop_B01, s.Type);
            BCTNB01 r = (BCTNB01)s.Rows[0];
            // Members of the period's summaries: A's February 10 plus B's 5.
            Assert.Equal(15, r.TongSoDangVien);
            // Branch retention 300 + 100 = 400, base organisation 200, upper-of-base 100 + 120 +
            // 120 = 340 and 430 with January's 90; owed upward 560 in the period and 770 to date,
            // as in S02.
            Assert.Equal(new decimal[] { 1500, 1900, 400, 200, 340, 430, 560, 770 }, new[] { r.TongCongDangPhiThuDuocTuChiBoCapBaoCao, r.TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe, r.TongCong_TrichGiu_ChiBoDangBoBoPhan, r.TongCong_TrichGiu_ToChucCoSoDang, r.TongCong_TrichGiu_CapTrenCoSo, r.TongCong_TrichGiu_CapTrenCoSo_LuyKe, r.TongCongDangPhiPhaiNopCapTrenKyBaoCao, r.TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe });
            // The receiving unit text comes from TenDangBoCapTren of the unit in use.
            Assert.Equal("Đơn vị nhận báo cáo: Tỉnh ủy", s.P["pDonViNhanBaoCao"]);
            Assert.Equal("Nguyễn Văn Lập", s.P["pTenNguoiLapBieu"]);
        }

        [Fact]
        public void S01ListsIncomeAndSpendingWithOpeningAndCumulativeFigures()
        {
            ThuChiData();
            // Months 2 to 4; four rows of income and spending.
            Shown s = Assert.Single(Xem("Sổ thu chi tài chính S01", "rptSoThuChiTaiChinhS01.rdlc", 5, 0, 2, 4));
            Assert.Equal(14, s.Type);
            Assert.Equal(4, s.Rows.Count);
            // Rows[2] is A's February income.
            BCS01DP thu = (BCS01DP)s.Rows[2];
            Assert.Equal("02/2026", thu.StrNgayThang);
            Assert.Equal("Chi bộ A", thu.DienGiai);
            // Dues 100 + (1000 - 100 - 300 - 200) x 30% = 220, with 50 granted and 20 other
            // income.
            Assert.Equal(new decimal[] { 220, 50, 20 }, new[] { thu.PTDangPhi, thu.PTKinhPhiDuocCap, thu.PTThuKhac });
            // opening: balance 1000 + January's share (400 - 100) x 30% = 90; January spending 60
            Assert.Equal(F(1090), s.P["pSoDu_PTDangPhi"]);
            // Opening cash is 1090 less January's spending of 60.
            Assert.Equal(F(1030), s.P["pSoDu_PCTonQuy"]);
            // Period dues 220 + B's 120 = 340; income adds 50 and 20 for 410; spending 70 + 40 =
            // 110; balance 410 - 110 = 300.
            Assert.Equal(F(340), s.P["pCong_DangPhi"]);
            Assert.Equal(F(410), s.P["pCong_TongThu"]);
            Assert.Equal(F(110), s.P["pCong_TongChi"]);
            Assert.Equal(F(300), s.P["pCong_TonQuy"]);
            // To date income 1000 + 90 + 410 = 1500; balance 1030 + 300 = 1330.
            Assert.Equal(F(1500), s.P["pLuyKe_TongThu"]);
            Assert.Equal(F(1330), s.P["pLuyKe_TonQuy"]);
        }
    
        [Fact]
        public void BC01TCDGivesPeriodAndCumulativeIncomeSpendingAndBalance_BC02TheSame()
        {
            ThuChiData();
            // The January budget row supplies the member, committee and staff counts and the wage
            // fund the report shows.
            Program.ServiceFactory.GetDuToanThuChiService().Save(new DuToanThuChi { DangBoid = donVi.DangBoId, MaDangBo = "001", Thang = 1, Quy = 1, Nam = 2026, TongSoDangVien = 15, SoCapUyVien = "5", TongSoCbnv = 3, TongQuyTienLuong = 9000 });
            Shown s = Assert.Single(Xem("Báo cáo thu chi tài chính (BC01-TCĐ)", "rptBaoCaoThuChiTaiChinhBC01TCD.rdlc", 6, 0, 2, 4));
            Assert.Equal((int)FrmReportViewer.ReportType.ThuChi_BC01TCD, s.Type);
            BCB01TCD r = (BCB01TCD)Assert.Single(s.Rows);
            // carried in: balance 1000 + January's dues share (400 - 100) x 30% = 90 - January spending 60
            // dues: A (100 + (1000 - 100 - 300 - 200) x 30%) + B (500 - 100) x 30% = 220 + 120
            Assert.Equal(new decimal[] { 1030, 340, 50, 20, 410, 1440, 0, 70, 40, 110, 1330 }, new[] { r.KinhPhiKyTruoc_KyNay, r.ThuDPTrichLai_KyNay, r.KinhPhiDuocCap_KyNay, r.ThuKhac_KyNay, r.KinhPhiPhatSinh_KyNay, r.TongThu_KyNay, r.ChiBaoTapChi_KyNay, r.ChiKhenThuong_KyNay, r.ChiKhac_KyNay, r.TongChi_KyNay, r.KinhPhiConChuyenKySau_KyNay });
            // Period: total 1030 + 410 = 1440, carried on 1440 - 110 = 1330. To date: opening
            // 1000, dues 90 + 340 = 430, income 430 + 50 + 20 = 500, total 1500, spending 60 + 110
            // = 170, carried on 1330.
            Assert.Equal(new decimal[] { 1000, 430, 500, 1500, 60, 170, 1330 }, new[] { r.KinhPhiKyTruoc_LuyKe, r.ThuDPTrichLai_LuyKe, r.KinhPhiPhatSinh_LuyKe, r.TongThu_LuyKe, r.ChiBaoTapChi_LuyKe, r.TongChi_LuyKe, r.KinhPhiConChuyenKySau_LuyKe });
            Assert.Equal(new[] { 15, 5, 3 }, new[] { r.TongSoDV, r.SoCapUyVien, r.TongSoCBNV });
            Assert.Equal(9000m, r.TongQuyLuong);
            Assert.Equal("Đảng bộ X", s.P["pTenDangBo"]);

            // BC02 gives the same row type from the same data; every public property must match
            // BC01's.
            Shown s2 = Assert.Single(Xem("Báo cáo tình hình kinh phí hoạt động của chi bộ (BC02-TCD)", "rptBaoCaoThuChiTaiChinhBC02TCD.rdlc", 7, 0, 2, 4));
            Assert.Equal((int)FrmReportViewer.ReportType.ThuChi_BC02TCD, s2.Type);
            BCB01TCD r2 = (BCB01TCD)Assert.Single(s2.Rows);
            foreach (PropertyInfo pi in typeof(BCB01TCD).GetProperties())
                Assert.Equal(pi.GetValue(r, null), pi.GetValue(r2, null));
        }

        [Fact]
        public void BC01TCDForAQuarterTakesEarlierQuartersAsCarriedIn()
        {
            ThuChiData();
            // A's May summary adds 80 of granted funds in quarter II.
            var t = TongHop(a, 5);
            t.XPKinhPhiDuocCap = 80;
            Program.ServiceFactory.GetTongHopThuNopService().Save(t);
            // kieu 1 with quy 2; the month boxes stay at 1.
            Shown s = Assert.Single(Xem("BC01-TCĐ", "rptBaoCaoThuChiTaiChinhBC01TCD.rdlc", 6, 1, 1, 1, 2));
            // Quarter II: 80 granted, no spending counted, carried on 1330 + 80 = 1410 both for
            // the quarter and to date; income to date 1500 + 80 = 1580.
            BCB01TCD r = (BCB01TCD)s.Rows[0];
            // quarter II: quarter I (1000 + dues 430 + granted 50 + other 20 - spending 170) carried in
            Assert.Equal(new decimal[] { 1330, 80, 0, 1410, 1410, 1580 }, new[] { r.KinhPhiKyTruoc_KyNay, r.KinhPhiDuocCap_KyNay, r.TongChi_KyNay, r.KinhPhiConChuyenKySau_KyNay, r.KinhPhiConChuyenKySau_LuyKe, r.TongThu_LuyKe });
        }

        [Fact]
        public void BaoCaoTongHopGivesOneRowPerLowerUnitWithItsSums()
        {
            ThuChiData();
            // A's March summary: collected 200, owed 500, paid 300, 11 members of whom 9 paid.
            var t = TongHop(a, 3);
            t.XpSoTienDaThu = 200; t.XpSoTienPhaiNop = 500; t.XpSoTienDaNop = 300; t.XpTongSoDangVien = 11; t.XpTongSoDaNop = 9;
            Program.ServiceFactory.GetTongHopThuNopService().Save(t);
            // The filter control of FrmBaoCaoTongHop is public, so the months are set without
            // reflection.
            FrmBaoCaoTongHop frm = new FrmBaoCaoTongHop();
            frm.Show();
            frm.ucTieuDeLoc1.nudTuThang.Value = 2;
            frm.ucTieuDeLoc1.nudDenThang.Value = 4;
            frm.ucTieuDeLoc1.nudNam.Value = 2026;
            Shown s = Assert.Single(Capture(delegate
            {
                // The private handler runs inside Capture so its viewer is caught.
                typeof(FrmBaoCaoTongHop).GetMethod("btnXem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, EventArgs.Empty });
            }));
            frm.Close();
            // One row per lower unit, A first.
            Assert.Equal(2, s.Rows.Count);
            BCTH_CapTrenCS ra = (BCTH_CapTrenCS)s.Rows[0], rb = (BCTH_CapTrenCS)s.Rows[1];
            Assert.Equal("001001", ra.MaDangBo);
            // The member counts are those of A's March summary.
            Assert.Equal(new[] { 11, 9 }, new[] { ra.SoDangVien_DanhSach, ra.SoDangVien_DaDong });
            // Collected 1000 + 200 = 1200, retentions 300 and 200 from February, 1200 - 300 - 200
            // = 700 sent up, and March's owed 500, paid 300, left 200.
            Assert.Equal(new decimal[] { 1200, 300, 200, 700, 500, 300, 200 }, new[] { ra.SoTienDaThu, ra.SoTienTrichGiu4, ra.SoTienTrichGiu3, ra.SoNopCapTren3, ra.SoPhaiNop2, ra.SoDaNop2, ra.SoConPhaiNop2 });
            // B: 5 members, 500 collected, 100 retained, 400 sent up.
            Assert.Equal(new decimal[] { 5, 500, 100, 400 }, new[] { rb.SoDangVien_DanhSach, rb.SoTienDaThu, rb.SoTienTrichGiu4, rb.SoNopCapTren3 });
        }
    
        [Fact]
        public void LineAddedInThongTinBoSungReachesTheReportAsParameter()
        {
            // FileName and GiaTriBaoCao pick the S04 report whose extra-information lines are
            // edited.
            FrmReport frm = new FrmReport { FileName = "rptSoTongHopThuTienDangPhiS04.rdlc", GiaTriBaoCao = 2 };
            frm.Show();
            // The extra-information control is a private field reached through reflection.
            UCThongTinBoSung uc = (UCThongTinBoSung)typeof(FrmReport).GetField("ucThongTinBoSung", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            // The add and save handlers are called directly: a line is added, named pGhiChu, given
            // a value and saved.
            uc.btnThem_Click(uc, EventArgs.Empty);
            uc.dsThongTin[0].MaGiaTri = "pGhiChu";
            uc.dsThongTin[0].GiaTri = "Đã đối chiếu";
            uc.btnLuu_Click(uc, EventArgs.Empty);
            frm.Close();
            // A new FrmReport for the same report, by year, hands the saved line to the viewer as
            // parameter pGhiChu.
            Shown s = Assert.Single(Xem("S04", "rptSoTongHopThuTienDangPhiS04.rdlc", 2, 2, 1, 1));
            Assert.Equal("Đã đối chiếu", s.P["pGhiChu"]);
        }
    }
}
