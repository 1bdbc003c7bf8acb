using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanTriHeThong;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>
    /// The program's start on the test folder (Info.xml naming a unit beside the test database),
    /// the login, and the roll-up "Tổng hợp tính toán" of the main menu.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        public void Dispose()
        {
            File.Delete("Info.xml");
        }

        private static void Thang(DangBo dangBo, int thang, int soDangVien, decimal daThu, decimal trichGiu, decimal boPhan, decimal coSo, decimal dnDaThu)
        {
            Program.ServiceFactory.GetTongHopThuNopService().Save(new TongHopThuNop
            {
                MaDangBo = dangBo.MaDangBo, DangBoid = dangBo.DangBoId, Thang = thang, Quy = 1, Nam = 2026,
                XpTongSoDangVien = soDangVien, TongSoDangVien = soDangVien, TongSoDaNop = soDangVien - 1, XpSoTienDaThu = daThu, XpSoTienTrichGiu = trichGiu,
                XPTrichGiuChiBoBoPhan = boPhan, XPTrichGiuChiBoDangBoCoSo = coSo, DnSoTienDaThu = dnDaThu,
                SoTienDaThu = daThu + dnDaThu
            });
        }

        [Fact]
        public void StartLoginAndRollUpOfTwoLowerUnits()
        {
            TestDatabase.Clean();
            Program.ServiceFactory.GetNguoiDungService().Save(new NguoiDung { NguoiDungName = "admin", MatKhau = "admin", HoTen = "Quản trị" });
            DangBo tinh = new DangBo { MaDangBo = "T", TenDangBo = "Tỉnh", Cap = 2, PhanTram = 30 };
            Program.ServiceFactory.GetDangBoService().Save(tinh);
            DangBo a = new DangBo { MaDangBo = "A", TenDangBo = "Xã A", Cap = 4, DangBoCapTrenId = tinh.DangBoId };
            DangBo b = new DangBo { MaDangBo = "B", TenDangBo = "Xã B", Cap = 4, DangBoCapTrenId = tinh.DangBoId };
            Program.ServiceFactory.GetDangBoService().Save(a);
            Program.ServiceFactory.GetDangBoService().Save(b);
            Thang(a, 1, 10, 1000000, 100000, 50000, 150000, 200000);
            Thang(b, 1, 5, 500000, 0, 0, 0, 0);
            Thang(a, 2, 10, 300000, 0, 0, 0, 0);

            // The program's start reads Info.xml from its running directory: under Mono the '\\'
            // split of the executable path leaves it "", that is the current directory (the test folder).
            File.WriteAllText("Info.xml", "<Info><DonviID>" + tinh.DangBoId + "</DonviID><NamLamViec>2026</NamLamViec><HienThiSoAm></HienThiSoAm><KieuBackup>0</KieuBackup></Info>");
            Global.G_NguoiDung = null;
            FrmMainForm frm = new FrmMainForm();
            Assert.Equal(tinh.DangBoId, Global.G_DangBo.DangBoId);
            Assert.Equal(2026, Global.NamLamViec);
            Assert.Equal(0, Global._KieuHienThiSoAm); // an empty setting reads as 0
            Assert.Equal("Phần mềm quản lý Đảng phí (Tỉnh ) Năm 2026", frm.Text);
            Assert.False(new Login().KiemTraDangNhap("admin", "sai"));
            Assert.True(new Login().KiemTraDangNhap("admin", "admin"));
            frm.Show();

            List<string> thongBao = new List<string>();
            List<Form> daMo = Application.OpenForms.Cast<Form>().ToList();
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (!daMo.Contains(f) && f.Visible)
                    {
                        thongBao.Add(f.Text);
                        f.Close();
                    }
            };
            timer.Start();
            MethodInfo tongHop = typeof(FrmMainForm).GetMethod("tsmTongHopTinhToan_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            tongHop.Invoke(frm, new object[] { frm, EventArgs.Empty });
            tongHop.Invoke(frm, new object[] { frm, EventArgs.Empty });
            timer.Stop();
            frm.Close();
            // Each run ends on its one message (Mono paints the text; the caption is read).
            Assert.Equal(new[] { "Thông báo", "Thông báo" }, thongBao);

            List<TongHopThuNop> rows = Program.ServiceFactory.GetTongHopThuNopService().List(-1, -1,
                new ArrayList { "MaDangBo" }, new ArrayList { "T" }, new ArrayList { "=" });
            // Twelve months, each once, after two runs.
            Assert.Equal(Enumerable.Range(1, 12), rows.Select(r => r.Thang).OrderBy(t => t));
            TongHopThuNop t1 = rows.Single(r => r.Thang == 1), t2 = rows.Single(r => r.Thang == 2), t3 = rows.Single(r => r.Thang == 3);
            Assert.Equal(15, t1.XpTongSoDangVien);
            Assert.Equal(15, t1.TongSoDangVien);
            Assert.Equal(13, t1.TongSoDaNop);
            Assert.Equal(1500000m, t1.XpSoTienDaThu);
            Assert.Equal(1700000m, t1.SoTienDaThu);
            Assert.Equal(50000m, t1.XPTrichGiuChiBoBoPhan);
            Assert.Equal(150000m, t1.XPTrichGiuChiBoDangBoCoSo);
            // Level 2 keeps 30% of what is left below: 100,000 + (1,000,000 - 100,000 - 50,000 -
            // 150,000) × 30% + 500,000 × 30% = 460,000; the other sector 200,000 × 30%.
            Assert.Equal(460000m, t1.XpSoTienTrichGiu);
            Assert.Equal(60000m, t1.DnSoTienTrichGiu);
            Assert.Equal(300000m, t2.XpSoTienDaThu);
            Assert.Equal(90000m, t2.XpSoTienTrichGiu);
            // A month with no lower-unit row is saved with its own month and quarter, all zero.
            Assert.Equal(1, t3.Quy);
            Assert.Equal(2026, t3.Nam);
            Assert.Equal(0m, t3.XpSoTienDaThu);
            Assert.Equal(0, t3.XpTongSoDangVien);
            Assert.Equal(4, rows.Single(r => r.Thang == 12).Quy);
        }
    }
}
