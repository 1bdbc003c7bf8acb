/*
 * Tests the start-up and system dialogs against the test database: login, password change, user
 * and unit management, system parameters, working years, registration, the Util settings store and
 * the Access backup. The constructor cleans the database, makes a fresh temporary folder as the
 * program's run folder, clears the static current unit and user, and saves one user admin with
 * password admin that the login, password and user tests depend on. Most dialogs are driven
 * through public methods that return a message, empty on success, or by PerformClick on controls
 * of a shown form. Stored values are checked both through Util and through the Info table.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanTriHeThong;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>
    /// The start-up pieces and the dialogs of the "Hệ thống" menu, on the test database and an
    /// Info.xml in a folder of its own.
    /// </summary>
    public class QuanTriHeThongTests : IDisposable
    {
        private readonly string thuMuc;

        public QuanTriHeThongTests()
        {
            TestDatabase.Clean();
            thuMuc = Path.Combine(Path.GetTempPath(), "qldp" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(thuMuc);
            Global.ThuMucChayChuongTrinh = thuMuc;
            // These globals are static and outlive each test, so they are reset here; the login
            // test asserts G_NguoiDung is still null after failed logins.
            Global.G_DangBo = null;
            Global.G_NguoiDung = null;
            // The only user in the table, so the user grid starts with one row.
            Program.ServiceFactory.GetNguoiDungService().Save(new NguoiDung { NguoiDungName = "admin", MatKhau = "admin", HoTen = "Quản trị" });
        }

        public void Dispose()
        {
            Directory.Delete(thuMuc, true);
        }

        /// <summary>
        /// Asserts exactly one Info row for the key, so a value saved twice under the same key
        /// fails the test.
        /// </summary>
        private static string GiaTriInfo(string maGiaTri)
        {
            var list = Program.ServiceFactory.GetInfoService().List(-1, -1, new ArrayList { "MaGiaTri" }, new ArrayList { maGiaTri }, new ArrayList { "=" });
            Assert.Single(list);
            return list[0].GiaTri;
        }

        [Fact]
        public void LoginAcceptsTheUserAndRefusesAWrongPassword()
        {
            Login login = new Login();
            // A wrong password and an unknown user both fail without setting Ok or the current
            // user.
            Assert.False(login.KiemTraDangNhap("admin", "sai"));
            Assert.False(login.KiemTraDangNhap("khach", "admin"));
            Assert.False(login.Ok);
            Assert.Null(Global.G_NguoiDung);

            // Button.PerformClick only raises Click when the button can be selected, which needs
            // the form shown.
            login.Show();
            login.txtTenDangNhap.Text = "admin";
            login.txtMatKhau.Text = "admin";
            login.btnDangNhap.PerformClick();
            Assert.True(login.Ok);
            Assert.Equal("Quản trị", Global.G_NguoiDung.HoTen);
            // A successful login sets the current user and hides the form.
            Assert.False(login.Visible);
        }

        [Fact]
        public void PasswordChangeNeedsTheOldOneAndTheSameNewOneTwice()
        {
            // Logging in makes admin the current user, whose password the form checks and changes.
            new Login().KiemTraDangNhap("admin", "admin");
            FrmThayDoiMatKhau frm = new FrmThayDoiMatKhau();
            Assert.Equal("Mật khẩu cũ không đúng", frm.DoiMatKhau("sai", "moi", "moi"));
            Assert.Equal("Mật khẩu mới nhập lại không khớp", frm.DoiMatKhau("admin", "moi", "khac"));
            Assert.False(frm.Ok);
            string quaDai = new string('k', 33);
            // A 33-character password throws, and the exception message must not contain the
            // password.
            Assert.DoesNotContain(quaDai, Assert.Throws<System.ArgumentOutOfRangeException>(() => frm.DoiMatKhau("admin", quaDai, quaDai)).Message);
            Assert.Equal("", frm.DoiMatKhau("admin", "moi", "moi"));
            Assert.True(frm.Ok);

            // Clears the session so the next logins read the stored password, not a cached user.
            AlleFen.Helper.NHibernateHelper.GetCurrentSession().Clear();
            Assert.True(new Login().KiemTraDangNhap("admin", "moi"));
            Assert.False(new Login().KiemTraDangNhap("admin", "admin"));
        }

        [Fact]
        public void UsersAreAddedEditedAndDeleted()
        {
            FrmQuanLyNguoiDung frm = new FrmQuanLyNguoiDung();
            frm.Show();
            frm.btnThem.PerformClick();
            frm.txtTenDangNhap.Text = "admin";
            // Luu returns the message for a name already used by admin.
            Assert.Equal("Tên đăng nhập đã tồn tại", frm.Luu());
            frm.txtTenDangNhap.Text = "ketoan";
            frm.txtHoTen.Text = "Kế toán";
            frm.txtMatKhau.Text = "123";
            frm.btnLuu.PerformClick();
            // The grid now lists admin and ketoan.
            Assert.Equal(2, frm.dgvDanhSach.Rows.Count);

            // Moving the current cell loads that row's user into the edit boxes.
            frm.dgvDanhSach.CurrentCell = frm.dgvDanhSach.Rows[1].Cells[0];
            Assert.Equal("ketoan", frm.txtTenDangNhap.Text);
            frm.btnSua.PerformClick();
            frm.txtHoTen.Text = "Kế toán trưởng";
            frm.chkHetHan.Checked = true;
            frm.btnLuu.PerformClick();
            // Cleared so the edited user is read back from the database.
            AlleFen.Helper.NHibernateHelper.GetCurrentSession().Clear();
            NguoiDung ketoan = Program.ServiceFactory.GetNguoiDungService().GetById("ketoan");
            Assert.Equal("Kế toán trưởng", ketoan.HoTen);
            Assert.True(ketoan.HetHan);

            frm.Close();
            // A fresh form reloads the grid before the second row's user is deleted; only one user
            // may remain.
            frm = new FrmQuanLyNguoiDung();
            frm.Show();
            frm.dgvDanhSach.CurrentCell = frm.dgvDanhSach.Rows[1].Cells[0];
            frm.Xoa();
            Assert.Single(Program.ServiceFactory.GetNguoiDungService().GetAll());
            frm.Close();
        }

        [Fact]
        public void UnitIsAddedChosenAndItsDeletionReported()
        {
            FrmThongTinDonVi frm = new FrmThongTinDonVi();
            frm.Show();
            frm.btnThem.PerformClick();
            frm.txtMaDangBo.Text = "01";
            frm.txtTenDangBo.Text = "Đảng bộ xã A";
            // An empty percentage still passes validation.
            frm.txtPhanTram.Text = "";
            Assert.True(frm.ValidateChildren());
            frm.txtPhanTram.Text = "30";
            // The 30 typed is stored as PhanTram 30m.
            frm.btnLuu.PerformClick();
            Assert.True(frm.ThayDoiThongTin);
            DangBo dangBo = Program.ServiceFactory.GetDangBoService().GetAll()[0];
            Assert.Equal("Đảng bộ xã A", dangBo.TenDangBo);
            Assert.Equal(30m, dangBo.PhanTram);

            // Choosing the unit stores its id both in the settings file, read by ReadInfo with no
            // key, and in the DonviID row of the Info table.
            frm.btnChon.PerformClick();
            Assert.Equal(dangBo.DangBoId.ToString(), new Util().ReadInfo());
            Assert.Equal(dangBo.DangBoId.ToString(), GiaTriInfo("DonviID"));
            Assert.False(frm.XoaDonViSuDung);

            frm = new FrmThongTinDonVi();
            frm.Show();
            // Deleting the unit that was chosen sets XoaDonViSuDung and leaves no unit.
            frm.Xoa();
            Assert.True(frm.XoaDonViSuDung);
            Assert.Empty(Program.ServiceFactory.GetDangBoService().GetAll());
        }

        [Fact]
        public void SettingsAreSavedToInfoXmlAndTheInfoTable()
        {
            // Written before the form is built, so the form's box showing it proves the values are
            // read at construction.
            new Util().WriteInfo("DiaDanh", "Hà Nội");
            FrmThamSoHeThong frm = new FrmThamSoHeThong();
            Assert.Equal("Hà Nội", frm.txtGiaTri["DiaDanh"].Text);
            frm.txtGiaTri["TienToChungTuChiTien"].Text = "CH";
            frm.txtGiaTri["HienThiSoAm"].Text = "";
            // The ticked backup-type box is saved as "1".
            frm.chkKieuBackup.Checked = true;
            frm.Show();
            // Saving from the emptied number box closes the window.
            frm.txtGiaTri["HienThiSoAm"].Focus();
            frm.btnLuu.PerformClick();
            Assert.False(frm.Visible);

            Assert.True(frm.ThayDoiThongTin);
            Util util = new Util();
            Assert.Equal("CH", util.ReadInfo("TienToChungTuChiTien"));
            Assert.Equal("1", util.ReadInfo("KieuBackup"));
            // The emptied number box is saved as "0".
            Assert.Equal("0", util.ReadInfo("HienThiSoAm"));
            // Saved values also reach the Info table, DiaDanh included though it was not edited.
            Assert.Equal("Hà Nội", GiaTriInfo("DiaDanh"));
            Assert.Equal("CH", GiaTriInfo("TienToChungTuChiTien"));
        }

        [Fact]
        public void YearIsCreatedOnceAndChosen()
        {
            FrmTaoNamLamViec tao = new FrmTaoNamLamViec();
            // The empty year box lets the focus go, so "Tạo" reaches the form's own check.
            tao.Show();
            tao.txtNam.Focus();
            // Focus returns true only if leaving the empty year box was not blocked by validation.
            Assert.True(((Button)tao.AcceptButton).Focus());
            // Year 0 counts as not entered.
            Assert.Equal("Bạn chưa nhập năm làm việc", tao.TaoNam(0));
            Assert.Equal("", tao.TaoNam(2026));
            // A year already created is refused, and the table keeps one row.
            Assert.Equal("Năm làm việc 2026 đã có", tao.TaoNam(2026));
            Assert.Single(Program.ServiceFactory.GetNamLamViecService().GetAll());
            // Cancel must still close the form while the focus is in the year box.
            tao.txtNam.Focus();
            ((Button)tao.CancelButton).PerformClick();
            Assert.False(tao.Visible);

            FrmChonNamLamViec chon = new FrmChonNamLamViec();
            chon.Show();
            // Index 0 is the only year, 2026.
            chon.lstNamLamViec.SelectedIndex = 0;
            // Choosing it stores the year in both the settings file and the Info table.
            chon.btnChon.PerformClick();
            Assert.True(chon.ThayDoiThongTin);
            Assert.Equal("2026", new Util().ReadInfo("NamLamViec"));
            Assert.Equal("2026", GiaTriInfo("NamLamViec"));
        }

        [Fact]
        public void RegistrationIsRefusedAndTheExpiryStays()
        {
            // The expiry is set in both the settings file and the static global so the refused
            // registration can be shown to leave both as they were.
            new Util().WriteInfo("NgayHetHan", "31/12/2026");
            Global.NgayHetHan = "31/12/2026";
            FrmDKBanQuyen frm = new FrmDKBanQuyen();
            Assert.Equal("Ngày hết hạn: 31/12/2026", frm.lblNgayHetHan.Text);
            Assert.Equal("Mã đăng ký không được chấp nhận, chưa đăng ký được bản quyền", frm.DangKy("ABCD-1234"));
            Assert.Equal("31/12/2026", new Util().ReadNgayHetHan("NgayHetHan"));
            Assert.Equal("31/12/2026", Global.NgayHetHan);
        }

        [Fact]
        public void UtilStoresValuesAsGivenAndReadsAnAbsentKeyAsEmpty()
        {
            Util util = new Util();
            // A key never written reads as an empty string.
            Assert.Equal("", util.ReadInfo("DiaDanh"));
            util.WriteInfo("DonviID", "7");
            util.WriteInfo("DauPhanCach", " ");
            util.WriteInfo("CachHienThiTien", "2");
            // Writing null reads back as empty.
            util.WriteInfo("DiaDanh", null);
            // ReadInfo with no key returns the DonviID value.
            Assert.Equal("7", new Util().ReadInfo());
            // A single-space separator is kept as written.
            Assert.Equal(" ", new Util().ReadKyTuPhanCach());
            // The display mode string "2" comes back as the number 2.
            Assert.Equal(2, util.ReadHienThiSoTien());
            Assert.Equal("", util.ReadInfo("DiaDanh"));
            Assert.Equal("", util.ReadTenThuKho());
        }

        [Fact]
        public void BackupCopiesTheDatabaseAndSurvivesAMissingFolder()
        {
            // The backup copies whatever file Global.FileDatabaseAccess names; a small text file
            // here makes the copy easy to check.
            Global.FileDatabaseAccess = thuMuc + "QuanLyDangPhi_new.accdb";
            File.WriteAllText(Global.FileDatabaseAccess, "du lieu");
            Global.ThuMucBackup = thuMuc + "saoluu";
            // A missing backup folder gives false rather than an exception.
            Assert.False(new DatabaseUtil().BackUpAccessData());

            Directory.CreateDirectory(Global.ThuMucBackup);
            Assert.True(new DatabaseUtil().BackUpAccessData());
            string[] files = Directory.GetFiles(Global.ThuMucBackup, "QuanLyDangPhi_new_*.accdb");
            Assert.Single(files);
            // Exactly one copy, with the file's contents unchanged.
            Assert.Equal("du lieu", File.ReadAllText(files[0]));

            // An empty folder setting also gives false.
            Global.ThuMucBackup = "";
            Assert.False(new DatabaseUtil().BackUpAccessData());
        }
    }
}
