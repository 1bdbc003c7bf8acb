/*
 * Drives the party-fee forms of the desktop program on a fresh database per test. Each test has
 * one unit "001" (level 4, 30%) set as Global.G_DangBo, one lower unit "001001" under it, and
 * working year 2026. Forms are filled and saved through ThemMoi and Luu, where an empty result
 * means saved. Reread then clears the NHibernate session so the asserts see stored values. The
 * year-end test instead seeds balances, monthly summaries, receipts and payments directly, runs
 * the roll-up, and checks its arithmetic row by row.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AlleFen.Helper;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanLyChiNopDangPhi;
using QuanLyDangPhi.QuanLyDuLieu;
using QuanLyDangPhi.QuanLyQuy;
using QuanLyDangPhi.QuanLyThuNopDangPhi;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>The forms of the "Quản lý đảng phí" menu and the year-end balance.</summary>
    public class QuanLyDangPhiTests : IDisposable
    {
        /// <summary>
        /// The unit in use. Receipts and payments record it as DonViSuDung or DangBoChiId.
        /// </summary>
        private readonly DangBo donVi;
        /// <summary>
        /// The only unit under donVi, which is why index 0 of the payer box picks it.
        /// </summary>
        private readonly DangBo capDuoi;

        /// <summary>
        /// Runs before every test (xUnit makes a new instance each time). Dispose resets only
        /// G_DangBo, so tests that need document prefixes set them themselves.
        /// </summary>
        public QuanLyDangPhiTests()
        {
            TestDatabase.Clean();
            var service = Program.ServiceFactory.GetDangBoService();
            donVi = service.Save(new DangBo { MaDangBo = "001", TenDangBo = "Đảng bộ cơ sở", Cap = 4, PhanTram = 30 });
            capDuoi = service.Save(new DangBo { MaDangBo = "001001", KyHieu = "A", TenDangBo = "Chi bộ A", DangBoCapTrenId = donVi.DangBoId });
            Global.G_DangBo = donVi;
            Global.NamLamViec = 2026;
        }

        public void Dispose()
        {
            Global.G_DangBo = null;
        }

        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// NHibernate returns objects already in the session as they are in memory. Clearing it
        /// makes the next query build them from the database.
        /// </summary>
        private static void Reread()
        {
            NHibernateHelper.GetCurrentSession().Clear();
        }

        [Fact]
        public void ReceiptsAreNumberedWithPrefixAndPatternAndCountUp()
        {
            // Prefix "PT" with pattern "0000" yields PT0001 and PT0002, so the running number is
            // padded to the pattern's width.
            Global.TienToChungTuThu = "PT";
            Global.HauToChungTuThu = "0000";
            using (var frm = Open(new FrmThuDangPhiCapDuoiNopNew()))
            {
                for (int i = 1; i <= 2; i++)
                {
                    frm.ThemMoi();
                    frm.cboDangBoNop.SelectedIndex = 0;
                    frm.txtThang.Text = "5";
                    frm.txtSoTienPhaiThu.Text = "1000";
                    frm.txtSoTienThu.Text = (i * 400).ToString();
                    Assert.Equal("", frm.Luu());
                }
                Assert.Equal(2, frm.dgvDanhSach.Rows.Count);
            }
            Reread();
            var thu = Program.ServiceFactory.GetThuDangPhiService().GetAll();
            // The order of GetAll is not relied on, so the rows are sorted by their running number
            // before comparing.
            thu.Sort((a, b) => a.SoTTChungTu.CompareTo(b.SoTTChungTu));
            Assert.Equal(new[] { "PT0001", "PT0002" }, thu.ConvertAll(t => t.SoChungTu).ToArray());
            Assert.Equal(capDuoi.DangBoId, thu[1].DangBoNopId);
            Assert.Equal(donVi.DangBoId, thu[1].DonViSuDung);
            // Month 5 falls in months 4 to 6, so it is stored as quarter 2.
            Assert.Equal(2, thu[1].Quy);
            Assert.Equal(2026, thu[1].Nam);
            Assert.Equal(800m, thu[1].SoTienThu);
        }

        [Fact]
        public void PaymentsAreNumberedAndKeepTheirSpendingLine()
        {
            // Prefix "CH" with the three-digit pattern "000" yields CH001 and CH002.
            Global.TienToChungTuChi = "CH";
            Global.HauToChungTuChi = "000";
            using (var frm = Open(new FrmChiDangPhiCapDuoiNop()))
            {
                for (int i = 0; i < 2; i++)
                {
                    frm.ThemMoi();
                    // Index 2 of the spending box is stored as KhoanChi 2, together with its text
                    // "Chi khen thưởng".
                    frm.cboKhoanChi.SelectedIndex = 2;
                    frm.txtSoTienChiChuyenKhoan.Text = "250";
                    Assert.Equal("", frm.Luu());
                }
            }
            Reread();
            var chi = Program.ServiceFactory.GetChiDangPhiNewService().GetAll();
            chi.Sort((a, b) => a.SoTTChungTu.CompareTo(b.SoTTChungTu));
            Assert.Equal(new[] { "CH001", "CH002" }, chi.ConvertAll(c => c.SoChungTu).ToArray());
            Assert.Equal(2, chi[0].KhoanChi);
            Assert.Equal("Chi khen thưởng", chi[0].TextKhoanChi);
            Assert.Equal(donVi.DangBoId, chi[0].DangBoChiId);
        }

        [Fact]
        public void EmptyOrNonNumericAmountIsRefusedAndNothingSaved()
        {
            using (var frm = Open(new FrmThuDangPhiCapDuoiNopNew()))
            {
                frm.ThemMoi();
                frm.cboDangBoNop.SelectedIndex = 0;
                frm.txtSoTienThu.Text = "";
                // The empty box passes validation, so Lưu reaches the form's own check.
                Assert.True(frm.ValidateChildren());
                Assert.Equal("Bạn chưa nhập Số tiền mặt", frm.Luu());
                // A non-number in the cash box gives its own message, separate from the empty
                // case.
                frm.txtSoTienThu.Text = "12a";
                Assert.Equal("Số tiền mặt không hợp lệ", frm.Luu());
                frm.txtSoTienThu.Text = "12";
                // With a valid amount, month 13 is the next thing refused, so months are limited
                // to at most 12.
                frm.txtThang.Text = "13";
                Assert.Equal("Tháng không hợp lệ", frm.Luu());
            }
            // None of the three refusals left a receipt behind.
            Assert.Empty(Program.ServiceFactory.GetThuDangPhiService().GetAll());
        }

        [Fact]
        public void MonthlySummaryIsSavedOncePerMonthWithItsQuarter()
        {
            using (var frm = Open(new SoTongThuNopDangPhi()))
            {
                frm.ThemMoi();
                frm.txtThang.Text = "4";
                // Cells [2,0] and [2,1] (1000 + 500) add up to the stored SoTienDaThu of 1500.
                // Cell [0,0] lands in XpTongSoDangVien and cell [6,2] in KKinhPhiDuocCap.
                frm.oSo[0, 0].Text = "12";
                frm.oSo[2, 0].Text = "1000";
                frm.oSo[2, 1].Text = "500";
                frm.oSo[6, 2].Text = "70";
                Assert.Equal("", frm.Luu());
                frm.ThemMoi();
                frm.txtThang.Text = "4";
                // A second summary for month 4 of the working year is refused, so exactly one row
                // remains.
                Assert.Equal("Tháng 4 năm 2026 đã có số liệu tổng hợp", frm.Luu());
            }
            Reread();
            var th = Assert.Single(Program.ServiceFactory.GetTongHopThuNopService().GetAll());
            Assert.Equal("001", th.MaDangBo);
            // Month 4 is stored as quarter 2. MaDangBo is taken from the unit in use.
            Assert.Equal(2, th.Quy);
            Assert.Equal(12, th.XpTongSoDangVien);
            Assert.Equal(1500m, th.SoTienDaThu);
            Assert.Equal(70m, th.KKinhPhiDuocCap);
        }

        [Fact]
        public void RemittanceOpeningBalanceAndBudgetAreSavedAndReadBack()
        {
            using (var frm = Open(new FrmTongHopThuNopDangPhi()))
            {
                frm.ThemMoi();
                // Only the spent amount and the unit's kept share are checked afterwards. The 700
                // remitted upward is not asserted.
                frm.txtSoTienNopCapTren.Text = "700";
                frm.txtSoTienChi.Text = "650";
                frm.txtTrichGiuDonVi.Text = "30";
                Assert.Equal("", frm.Luu());
            }
            // A range can be moved wholly above the old one.
            NumberTextBox hop = new NumberTextBox();
            // The first argument stays 0 in both calls, and only MinValue and MaxValue are read.
            // The new minimum of 200 is above the old maximum of 100 and is still taken.
            hop.SetConstraints(0, 0, 100);
            hop.SetConstraints(0, 200, 300);
            Assert.Equal(new[] { 200m, 300m }, new[] { hop.MinValue, hop.MaxValue });
            using (var frm = Open(new FrmNhapSoDu()))
            {
                frm.ThemMoi();
                // Index 1 is the lower unit, as the assert on DangBoId shows.
                frm.cboDangBo.SelectedIndex = 1;
                frm.txtSoDuName.Text = "250";
                // The opening balance is stored for 2025, the year before the working year 2026.
                Assert.Equal("", frm.Luu());
            }
            using (var frm = Open(new FrmDuToanThuChiDT01()))
            {
                frm.ThemMoi();
                // DTTongChi comes to 130, the sum of cells [4,0] and [9,0] (100 + 30). DDTongChi
                // takes the 5 in cell [6,1].
                frm.oSo[4, 0].Text = "100";
                frm.oSo[9, 0].Text = "30";
                frm.oSo[6, 1].Text = "5";
                Assert.Equal("", frm.Luu());
            }
            Reread();
            var nop = Assert.Single(Program.ServiceFactory.GetChiDangPhiService().GetAll());
            Assert.Equal(donVi.DangBoId, nop.DonViSuDung);
            Assert.Equal(650m, nop.SoTienChi);
            Assert.Equal(30, nop.TrichGiuDonVi);
            var soDu = Assert.Single(Program.ServiceFactory.GetSoDuService().GetAll());
            Assert.Equal(capDuoi.DangBoId, soDu.DangBoId);
            Assert.Equal(2025, soDu.Nam);
            Assert.Equal(250m, soDu.SoDuName);
            var duToan = Assert.Single(Program.ServiceFactory.GetDuToanThuChiService().GetAll());
            Assert.Equal(donVi.DangBoId, duToan.DangBoid);
            Assert.Equal(130m, duToan.DTTongChi);
            Assert.Equal(5m, duToan.DDTongChi);
        }

        [Fact]
        public void YearEndBalanceFollowsS01ForTheUnitAndS03ForLowerUnits()
        {
            var soDu = Program.ServiceFactory.GetSoDuService();
            soDu.Save(new SoDu { DangBoId = donVi.DangBoId, Nam = 2025, SoDuName = 500, SDKinhPhiDuocCap = 100, SDThuKhac = 10 });
            soDu.Save(new SoDu { DangBoId = capDuoi.DangBoId, Nam = 2025, SoDuName = 50 });
            // The unit already has a 2026 row. The roll-up still leaves exactly two 2026 rows, so
            // that row is overwritten rather than duplicated, and its 1 does not enter the sum.
            soDu.Save(new SoDu { DangBoId = donVi.DangBoId, Nam = 2026, SoDuName = 1 });
            var thn = Program.ServiceFactory.GetTongHopThuNopService();
            thn.Save(new TongHopThuNop { MaDangBo = "001001", Thang = 1, Nam = 2026, XpSoTienDaThu = 1000, XPTrichGiuChiBoBoPhan = 300, XPTrichGiuChiBoDangBoCoSo = 50, XPKinhPhiDuocCap = 200, DNThuKhac = 20 });
            thn.Save(new TongHopThuNop { MaDangBo = "001001", Thang = 2, Nam = 2026, DnSoTienDaThu = 105 });
            // Code "002001" is not a unit under "001". The 652 below holds only if this 9000 is
            // left out.
            thn.Save(new TongHopThuNop { MaDangBo = "002001", Thang = 2, Nam = 2026, DnSoTienDaThu = 9000 });
            var chi = Program.ServiceFactory.GetChiDangPhiNewService();
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Nam = 2026, Thang = 3, KhoanChi = 0, SoTienChi = 100, SoChungTu = "CH1" });
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Nam = 2026, Thang = 4, KhoanChi = 5, SoTienChiChuyenKhoan = 40, SoChungTu = "CH2" });
            // This 999 payment has no document number. The 652 below subtracts only 100 + 40, so
            // it is not counted.
            chi.Save(new ChiDangPhiNew { DangBoChiId = donVi.DangBoId, Nam = 2026, Thang = 4, KhoanChi = 1, SoTienChi = 999, SoChungTu = "" });
            Program.ServiceFactory.GetThuDangPhiService().Save(new ThuDangPhi { DangBoNopId = capDuoi.DangBoId, Nam = 2026, Thang = 2, SoTienPhaiThu = 1000, SoTienThu = 400, SoTienThuChuyenKhoan = 100 });

            using (var frm = new FrmTongHopSoDuCuoiNam())
            {
                frm.Show();
                Assert.Equal("", frm.TongHop());
                // One balance row per unit, the unit in use and its lower unit.
                Assert.Equal(2, frm.dgvSoDu.Rows.Count);
            }
            Reread();
            var cuoiNam = soDu.List(-1, -1, new ArrayList { "Nam" }, new ArrayList { 2026 }, new ArrayList { "=" });
            Assert.Equal(2, cuoiNam.Count);
            var cuaDonVi = cuoiNam.Find(s => s.DangBoId == donVi.DangBoId);
            // 500 + round(50 + (1000 - 300) x 30% + 105 x 30%) - (100 + 40)
            Assert.Equal(652m, cuaDonVi.SoDuName);
            // The carried grant and other income are plain sums: 100 + 200 = 300 and 10 + 20 = 30.
            Assert.Equal(300m, cuaDonVi.SDKinhPhiDuocCap);
            Assert.Equal(30m, cuaDonVi.SDThuKhac);
            // 50 + 1000 - (400 + 100)
            Assert.Equal(550m, cuoiNam.Find(s => s.DangBoId == capDuoi.DangBoId).SoDuName);
        }
    }
}
