using System;
using System.Collections;
using System.Windows.Forms;
using AlleFen.Helper;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanLyChiNopDangPhi;
using QuanLyDangPhi.QuanLyThuNopDangPhi;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>The forms of the "Quản lý đảng phí" menu and the year-end balance.</summary>
    public class QuanLyDangPhiTests : IDisposable
    {
        private readonly DangBo donVi;
        private readonly DangBo capDuoi;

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

        private static void Reread()
        {
            NHibernateHelper.GetCurrentSession().Clear();
        }

        [Fact]
        public void ReceiptsAreNumberedWithPrefixAndPatternAndCountUp()
        {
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
            thu.Sort((a, b) => a.SoTTChungTu.CompareTo(b.SoTTChungTu));
            Assert.Equal(new[] { "PT0001", "PT0002" }, thu.ConvertAll(t => t.SoChungTu).ToArray());
            Assert.Equal(capDuoi.DangBoId, thu[1].DangBoNopId);
            Assert.Equal(donVi.DangBoId, thu[1].DonViSuDung);
            Assert.Equal(2, thu[1].Quy);
            Assert.Equal(2026, thu[1].Nam);
            Assert.Equal(800m, thu[1].SoTienThu);
        }

        [Fact]
        public void PaymentsAreNumberedAndKeepTheirSpendingLine()
        {
            Global.TienToChungTuChi = "CH";
            Global.HauToChungTuChi = "000";
            using (var frm = Open(new FrmChiDangPhiCapDuoiNop()))
            {
                for (int i = 0; i < 2; i++)
                {
                    frm.ThemMoi();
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
                Assert.Equal("Bạn chưa nhập Số tiền mặt", frm.Luu());
                frm.txtSoTienThu.Text = "12a";
                Assert.Equal("Số tiền mặt không hợp lệ", frm.Luu());
                frm.txtSoTienThu.Text = "12";
                frm.txtThang.Text = "13";
                Assert.Equal("Tháng không hợp lệ", frm.Luu());
            }
            Assert.Empty(Program.ServiceFactory.GetThuDangPhiService().GetAll());
        }
    }
}
