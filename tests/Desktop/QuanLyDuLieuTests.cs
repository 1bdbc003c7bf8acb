/*
 * Exercises the data utilities against the test database: a lower unit exports its monthly summary
 * rows to an XML file that the upper unit receives, foreign or wrongly directed files are refused,
 * the Access file is backed up and restored, and an older database file is migrated. The
 * constructor cleans the database, makes a fresh temporary folder that becomes the program's run
 * folder, and saves an upper unit H01 and a lower unit X01 linked to it through DangBoCapTrenId.
 * Global.G_DangBo is static state that each test sets to pick the unit the forms act for. Dispose
 * removes the folder and everything written into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanLyDuLieu;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>
    /// The "Tiện ích" data forms: exchange files between units, backup, restore, migration;
    /// on the test database, with Info.xml and the files made in a folder of their own.
    /// </summary>
    public class QuanLyDuLieuTests : IDisposable
    {
        private readonly string thuMuc;
        private DangBo capTren;
        private DangBo capDuoi;

        public QuanLyDuLieuTests()
        {
            TestDatabase.Clean();
            // The trailing separator lets the tests build paths by plain concatenation, as in
            // thuMuc + "X01.xml".
            thuMuc = Path.Combine(Path.GetTempPath(), "qldp" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(thuMuc);
            Global.ThuMucChayChuongTrinh = thuMuc;
            // The backup test compares its copy byte for byte with this file, and the restore test
            // loads such a copy back.
            Global.FileDatabaseAccess = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuanLyDangPhi_new.accdb");
            // SaveOrUpdate returns the saved unit with its DangBoId filled in, which the lower
            // unit's link on the next line needs.
            capTren = Program.ServiceFactory.GetDangBoService().SaveOrUpdate(new DangBo { MaDangBo = "H01", TenDangBo = "Đảng bộ huyện" });
            capDuoi = Program.ServiceFactory.GetDangBoService().SaveOrUpdate(new DangBo { MaDangBo = "X01", TenDangBo = "Đảng bộ xã A", DangBoCapTrenId = capTren.DangBoId });
        }

        public void Dispose()
        {
            Directory.Delete(thuMuc, true);
        }

        private static List<TongHopThuNop> TongHop(string maDangBo)
        {
            // Clears the shared NHibernate session so the query reads the rows now in the database
            // rather than objects cached by earlier saves or imports.
            AlleFen.Helper.NHibernateHelper.GetCurrentSession().Clear();
            // Filters on MaDangBo equal to the given code.
            return Program.ServiceFactory.GetTongHopThuNopService().List(-1, -1, new ArrayList { "MaDangBo" }, new ArrayList { maDangBo }, new ArrayList { "=" });
        }

        [Fact]
        public void ExportThenImportGivesTheSameRowsAndASecondImportReplacesThem()
        {
            // Integer division gives Quy 1 for March and 2 for April; XpSoTienDaThu is 1520000 x
            // month, so March holds 4560000, as checked at the end.
            foreach (int thang in new[] { 3, 4 })
                Program.ServiceFactory.GetTongHopThuNopService().SaveOrUpdate(new TongHopThuNop
                {
                    MaDangBo = "X01", KyHieuDangBo = "XA", TenDangBo = "Đảng bộ xã A", Thang = thang, Quy = (thang + 2) / 3, Nam = 2026,
                    XpTongSoDangVien = 40, XpTongSoDaNop = 38, XpSoTienDaThu = 1520000m * thang, XpSoTienTrichGiu = 456000m, KTrichGiuChiBoBoPhan = 12000m
                });
            string tep = thuMuc + "X01.xml";
            Global.G_DangBo = capDuoi;
            FrmExportData xuat = new FrmExportData();
            xuat.Show();
            // An empty string means the export succeeded; month 5 has no summary row, so the
            // second call returns the message instead.
            Assert.Equal("", xuat.XuatDuLieu(1, 3, 2026, tep));
            Assert.Equal("Không có số liệu tổng hợp của đơn vị trong kỳ đã chọn", xuat.XuatDuLieu(1, 5, 2026, tep + "5"));
            xuat.Close();

            // at the upper unit: the rows arrive once, however often the file is received
            TestDatabase.Execute("delete from \"TongHopThuNop\" where \"Thang\" = 3");
            // Acting as the upper unit, which has X01 among its lower units, so the file is
            // accepted.
            Global.G_DangBo = capTren;
            FrmImportData nhan = new FrmImportData();
            nhan.Show();
            Assert.Equal("", nhan.NhanDuLieu(tep));
            // Receiving the same file a second time must also succeed.
            Assert.Equal("", nhan.NhanDuLieu(tep));
            nhan.Close();

            TongHopThuNop thang3 = TongHop("X01").Single(t => t.Thang == 3);
            // Two rows: March arrives once despite two receipts, and April, never exported, is
            // untouched.
            Assert.Equal(2, TongHop("X01").Count);
            // The received row is linked to the lower unit's id.
            Assert.Equal(capDuoi.DangBoId, thang3.DangBoid);
            Assert.Equal("Đảng bộ xã A", thang3.TenDangBo);
            // Quy is 1 for March, and 4560000 is 1520000 x 3.
            Assert.Equal(new object[] { 1, 2026, 40, 38, 4560000m, 456000m, 12000m },
                new object[] { thang3.Quy, thang3.Nam, thang3.XpTongSoDangVien, thang3.XpTongSoDaNop, thang3.XpSoTienDaThu, thang3.XpSoTienTrichGiu, thang3.KTrichGiuChiBoBoPhan });
        }

        [Fact]
        public void AForeignFileOrAFileOfNoLowerUnitIsRefused()
        {
            Global.G_DangBo = capTren;
            string tep = thuMuc + "khac.xml";
            // Well-formed markup that is not a summary file and text that is not XML at all get
            // the same refusal.
            File.WriteAllText(tep, "<html><body>Báo cáo</body></html>");
            Assert.Equal("Tệp " + tep + " không phải là tệp dữ liệu tổng hợp thu nộp đảng phí", new FrmImportData().NhanDuLieu(tep));
            File.WriteAllText(tep, "không phải xml");
            Assert.Equal("Tệp " + tep + " không phải là tệp dữ liệu tổng hợp thu nộp đảng phí", new FrmImportData().NhanDuLieu(tep));

            // the upper unit's own file, received by the lower unit
            Program.ServiceFactory.GetTongHopThuNopService().SaveOrUpdate(new TongHopThuNop { MaDangBo = "H01", TenDangBo = "Đảng bộ huyện", Thang = 1, Quy = 1, Nam = 2026 });
            // Exported while still acting as H01, so the file carries the upper unit's own row.
            Assert.Equal("", new FrmExportData().XuatDuLieu(3, 0, 2026, tep));
            Global.G_DangBo = capDuoi;
            // X01 is the receiver now and H01 is not one of its lower units, so the file is
            // refused.
            Assert.Equal("Đơn vị H01 - Đảng bộ huyện không phải là đảng bộ cấp dưới của đơn vị Đảng bộ xã A", new FrmImportData().NhanDuLieu(tep));
            // The single H01 row shows the refused file added nothing.
            Assert.Single(TongHop("H01"));
        }

        [Fact]
        public void BackupFileEqualsTheDatabaseAndItsSettingsAreKept()
        {
            FrmBackupData frm = new FrmBackupData();
            frm.Show();
            // A missing target folder is reported as a message, not thrown.
            Assert.Equal("Thư mục sao lưu không tồn tại", frm.SaoLuu(thuMuc + "khong_co"));
            Assert.Equal("", frm.SaoLuu(thuMuc));
            string[] files = Directory.GetFiles(thuMuc, "QuanLyDangPhi_new_*.accdb");
            Assert.Single(files);
            // The copy found by the name pattern above must be identical to the database file.
            Assert.Equal(File.ReadAllBytes(Global.FileDatabaseAccess), File.ReadAllBytes(files[0]));

            // Saving the settings updates Global.KieuBackup, the ThuMucBackup entry read back
            // through Util, and the KieuBackup row of the Info table.
            frm.LuuThietLap(true, thuMuc);
            Assert.Equal("1", Global.KieuBackup);
            Assert.Equal(thuMuc, new Util().ReadInfo("ThuMucBackup"));
            Info info = Program.ServiceFactory.GetInfoService().List(-1, -1, new ArrayList { "MaGiaTri" }, new ArrayList { "KieuBackup" }, new ArrayList { "=" })[0];
            Assert.Equal("1", info.GiaTri);
            frm.Close();
        }

        [Fact]
        public void RestoreBringsBackTheBackedUpRowsThroughTheServices()
        {
            // The backup is taken before any change, so it holds only the two units of the
            // constructor.
            Assert.Equal("", new FrmBackupData().SaoLuu(thuMuc));
            string saoLuu = Directory.GetFiles(thuMuc, "QuanLyDangPhi_new_*.accdb")[0];

            // changed after the backup, and read through the shared session
            capDuoi.TenDangBo = "Đảng bộ xã B";
            Program.ServiceFactory.GetDangBoService().SaveOrUpdate(capDuoi);
            Program.ServiceFactory.GetDangBoService().SaveOrUpdate(new DangBo { MaDangBo = "X02", TenDangBo = "Đảng bộ xã C" });
            // Three units now: the two from the constructor plus X02.
            Assert.Equal(3, Program.ServiceFactory.GetDangBoService().GetAll().Count);

            FrmRestore frm = new FrmRestore();
            frm.Show();
            File.WriteAllText(thuMuc + "khac.accdb", "không phải dữ liệu");
            // A file that is not a backup is refused and IsOK stays false.
            Assert.Equal("Tệp " + thuMuc + "khac.accdb không phải là dữ liệu sao lưu của chương trình", frm.KhoiPhuc(thuMuc + "khac.accdb"));
            Assert.False(frm.IsOK);
            Assert.Equal("", frm.KhoiPhuc(saoLuu));
            Assert.True(frm.IsOK);
            frm.Close();

            // After the restore the same services see the backup's data: X02 is gone and the
            // renamed unit has its old name again.
            List<DangBo> dangBo = Program.ServiceFactory.GetDangBoService().GetAll();
            Assert.Equal(2, dangBo.Count);
            Assert.Equal("Đảng bộ xã A", Program.ServiceFactory.GetDangBoService().GetById(capDuoi.DangBoId).TenDangBo);
        }

        [Fact]
        public void MigrationCopiesTheOlderFilesRowsIntoTheTablesBothHave()
        {
            string tepCu = thuMuc + "QuanLyDangPhi.accdb";
            // An empty file; the connection opened on it gets an older schema built by the SQL
            // below.
            File.WriteAllBytes(tepCu, new byte[0]);
            using (IDbConnection cu = new DatabaseUtil().MoCoSoDuLieu(tepCu))
            {
                IDbCommand cmd = cu.CreateCommand();
                // This DangBo has a GhiChu column and lacks several current ones, and BangCu has
                // no counterpart, so only what both files share can carry over.
                cmd.CommandText = "create table \"DangBo\" (\"DangBoId\" integer primary key, \"MaDangBo\" varchar(20), \"TenDangBo\" varchar(128), \"GhiChu\" varchar(50));"
                    + "insert into \"DangBo\" values (7, 'T01', 'Đảng bộ tỉnh', 'cũ');"
                    + "create table \"Info\" (\"Id\" integer primary key, \"MaGiaTri\" varchar(250), \"GiaTri\" varchar(250));"
                    + "insert into \"Info\" values (1, 'DonviID', '7');"
                    + "create table \"BangCu\" (\"Ma\" integer)";
                cmd.ExecuteNonQuery();
            }

            FrmMigrate frm = new FrmMigrate();
            frm.Show();
            Assert.Equal("", frm.DiTru(tepCu));
            Assert.True(frm.IsOK);
            frm.Close();

            // Single proves the migration replaced the units saved by the constructor rather than
            // adding to them.
            DangBo dangBo = Program.ServiceFactory.GetDangBoService().GetAll().Single();
            // Columns the old table lacks come back as defaults: 0 for DangBoCapTrenId, 0m for
            // PhanTram, null for KyHieu.
            Assert.Equal(new object[] { 7, "T01", "Đảng bộ tỉnh", 0, 0m, null },
                new object[] { dangBo.DangBoId, dangBo.MaDangBo, dangBo.TenDangBo, dangBo.DangBoCapTrenId, dangBo.PhanTram, dangBo.KyHieu });
            Assert.Equal("7", Program.ServiceFactory.GetInfoService().GetAll().Single().GiaTri);
            // new rows follow the old ids
            Assert.Equal(8, Program.ServiceFactory.GetDangBoService().SaveOrUpdate(new DangBo { MaDangBo = "T02" }).DangBoId);
        }

    }
}
