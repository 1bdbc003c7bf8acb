/*
 * Drives the desktop program's list forms for categories, lower units and report periods. Each
 * test fills the forms' boxes and calls their ThemMoi, Sua, Luu and Xoa methods directly, then
 * reads the saved rows back through Program.ServiceFactory. Luu returns the empty string when it
 * saves and a message when it refuses, and the tests compare that string. The lower-units form
 * takes its parent from the shared static Global.G_DangBo, so every test starts with it null and
 * ends by nulling it again. The NHibernate current session is cleared before a read-back so the
 * stored value is checked, not an object still held in the session.
 */
using System;
using System.Windows.Forms;
using AlleFen.Helper;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi;
using QuanLyDangPhi.QuanLyDangBo;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>The lists and units forms of the "Mã hiệu" menu and the hidden "Danh mục..." items.</summary>
    public class QuanLyDangBoTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from TestDatabase.Clean
        /// and no unit in use.
        /// </summary>
        public QuanLyDangBoTests()
        {
            TestDatabase.Clean();
            Global.G_DangBo = null;
        }

        public void Dispose()
        {
            Global.G_DangBo = null;
        }

        /// <summary>
        /// Stores giaTri both as the value and, as text, as the category code. It returns what Save
        /// returns, because the tests read the generated DanhMucid from that result.
        /// </summary>
        private static DanhMuc AddDanhMuc(int kieu, int giaTri, string ten)
        {
            return Program.ServiceFactory.GetDanhMucService().Save(new DanhMuc { MaDanhMuc = giaTri.ToString(), GiaTri = giaTri, KieuDanhMuc = kieu, TenDanhMuc = ten });
        }

        /// <summary>
        /// Shows the form, then pumps pending messages once, so the work queued by showing it has
        /// run before the test reads its grid.
        /// </summary>
        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void DanhMucFormsListOnlyTheirKindAndSaveAnEdit()
        {
            // One category each of kinds 1, 2 and 5. The category-level form lists one row and
            // FrmDanhMuc lists one row, which is "Ngân hàng", so each form shows only its own kind
            // and the kind-2 entry appears in neither.
            DanhMuc cap = AddDanhMuc(1, 4, "Đảng bộ cơ sở");
            AddDanhMuc(2, 1, "Đảng bộ cơ sở");
            AddDanhMuc(5, 1, "Ngân hàng");

            using (FrmDanhMucCapDangBo frm = Open(new FrmDanhMucCapDangBo()))
            {
                Assert.Equal(1, frm.dgvDanhSach.Rows.Count);
                // Sua puts the selected row into edit mode, so the following Luu updates that row
                // instead of adding a new one.
                frm.Sua();
                frm.txtTenDanhMuc.Text = "Đảng bộ cơ sở (sửa)";
                Assert.Equal("", frm.Luu());
            }
            using (FrmDanhMuc khac = Open(new FrmDanhMuc()))
            {
                Assert.Equal(1, khac.dgvDanhSach.Rows.Count);
                Assert.Equal("Ngân hàng", khac.DongDangChon.TenDanhMuc);
            }

            // Evicts every loaded entity, so GetById returns the name as stored rather than the
            // edited object still in memory.
            NHibernateHelper.GetCurrentSession().Clear();
            Assert.Equal("Đảng bộ cơ sở (sửa)", Program.ServiceFactory.GetDanhMucService().GetById(cap.DanhMucid).TenDanhMuc);
        }

        [Fact]
        public void LowerUnitIsAddedUnderTheUnitInUseListedEditedAndDeleted()
        {
            // These categories feed the two combo boxes. Choosing index 0 in each box later yields
            // Cap 6 and LoaiDangBo 3, which are the GiaTri values of these rows.
            AddDanhMuc(1, 6, "Chi bộ cơ sở, chi bộ trực thuộc");
            AddDanhMuc(2, 3, "Đảng bộ, chi bộ khác");
            var service = Program.ServiceFactory.GetDangBoService();
            Global.G_DangBo = service.Save(new DangBo { MaDangBo = "001", TenDangBo = "Đảng bộ xã A" });
            // A unit under another parent (id 99) is saved. The list still opens with 0 rows, so
            // only children of Global.G_DangBo are shown.
            service.Save(new DangBo { MaDangBo = "002001", TenDangBo = "Chi bộ của đơn vị khác", DangBoCapTrenId = 99 });

            using (DanhSachDangBoCapDuoi frm = Open(new DanhSachDangBoCapDuoi()))
            {
                Assert.Equal(0, frm.dgvDanhSach.Rows.Count);
                frm.ThemMoi();
                frm.txtMaDangBo.Text = "001001";
                frm.txtKyHieu.Text = "CB1";
                frm.txtTenDangBo.Text = "Chi bộ thôn 1";
                frm.cboCap.SelectedIndex = 0;
                frm.cboLoaiDangBo.SelectedIndex = 0;
                frm.txtPhanTram.Text = "30";
                Assert.Equal("", frm.Luu());

                DangBo moi = service.GetDangBoByMa("001001");
                Assert.Equal(Global.G_DangBo.DangBoId, moi.DangBoCapTrenId);
                // The parent's name is copied from the unit in use at save time, not typed by the
                // user.
                Assert.Equal("Đảng bộ xã A", moi.TenDangBoCapTren);
                Assert.Equal(6, moi.Cap);
                Assert.Equal(3, moi.LoaiDangBo);
                Assert.Equal(30m, moi.PhanTram);
                Assert.Equal(1, frm.dgvDanhSach.Rows.Count);
                // The selected row must be the very object the service returns, not just an equal
                // one.
                Assert.Same(moi, frm.DongDangChon);

                frm.Sua();
                frm.txtTenDangBo.Text = "Chi bộ thôn Một";
                Assert.Equal("", frm.Luu());
                NHibernateHelper.GetCurrentSession().Clear();
                Assert.Equal("Chi bộ thôn Một", service.GetDangBoByMa("001001").TenDangBo);

                // Reloads the list after the session was cleared, so Xoa acts on a row read
                // afresh, not on one loaded before Clear.
                frm.NapDanhSach();
                frm.Xoa();
                Assert.Null(service.GetDangBoByMa("001001"));
                Assert.Equal(0, frm.dgvDanhSach.Rows.Count);
            }
        }

        [Fact]
        public void EmptyOrTakenKeyFieldsAreRefused()
        {
            var service = Program.ServiceFactory.GetDangBoService();
            Global.G_DangBo = service.Save(new DangBo { MaDangBo = "001", TenDangBo = "Đảng bộ xã A" });

            using (DanhSachDangBoCapDuoi frm = Open(new DanhSachDangBoCapDuoi()))
            {
                frm.ThemMoi();
                frm.txtTenDangBo.Text = "Chi bộ thôn 1";
                // With no code typed, the save is refused before any other check.
                Assert.Equal("Bạn chưa nhập mã đảng bộ", frm.Luu());
                // "001" is the code of the unit in use, so the code counts as taken even though
                // that unit sits above this list.
                frm.txtMaDangBo.Text = "001";
                Assert.StartsWith("Mã đảng bộ 001 đã có", frm.Luu());
            }
            using (FrmDanhMuc frm = Open(new FrmDanhMuc()))
            {
                frm.ThemMoi();
                frm.txtGiaTri.Text = "1";
                frm.txtKieuDanhMuc.Text = "5";
                Assert.Equal("Bạn chưa nhập tên danh mục", frm.Luu());
                frm.txtTenDanhMuc.Text = "Khác";
                frm.txtGiaTri.Text = "";
                frm.txtKieuDanhMuc.Text = "";
                // With both boxes empty, validation passes, so the missing value is reported by
                // Luu's own check.
                Assert.True(frm.ValidateChildren());
                Assert.Equal("Bạn chưa nhập giá trị", frm.Luu());
            }
            // After all four refusals, only the unit saved by the test exists, and there are no
            // categories.
            Assert.Single(service.GetAll());
            Assert.Empty(Program.ServiceFactory.GetDanhMucService().GetAll());
        }

        [Fact]
        public void ReportPeriodIsSaved()
        {
            using (FrmKyBaoCao frm = Open(new FrmKyBaoCao()))
            {
                frm.ThemMoi();
                frm.txtTenKyBaoCao.Text = "Quý I năm 2026";
                // The period kind is typed as text and stored as the integer 2.
                frm.txtLoaiKyBaoCao.Text = "2";
                frm.dtpThoiDiemBatDau.Value = new DateTime(2026, 1, 1);
                frm.dtpThoiDiemKetThuc.Value = new DateTime(2026, 3, 31);
                Assert.Equal("", frm.Luu());
                Assert.Equal(1, frm.dgvDanhSach.Rows.Count);
            }
            NHibernateHelper.GetCurrentSession().Clear();
            KyBaoCao ky = Program.ServiceFactory.GetKyBaoCaoService().GetAll()[0];
            Assert.Equal("Quý I năm 2026", ky.TenKyBaoCao);
            Assert.Equal(2, ky.LoaiKyBaoCao);
            Assert.Equal(new DateTime(2026, 3, 31), ky.ThoiDiemKetThuc);
        }
    }
}
