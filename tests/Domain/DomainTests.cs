/*
 * Exercises the DangBo, TongHopThuNop, DuToanThuChi and DanhMuc services against a real database
 * through the NHibernate-backed service factory. Every test starts from an emptied database. Each
 * test saves its own rows through the services, then checks lookups, filtered lists and deletes
 * against those rows only.
 */
using System.Collections;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service;
using Xunit;

namespace Tests.Domain
{
    public class DomainTests
    {
        private readonly ServiceFactory factory = new ServiceFactory(new NHibernateDaoFactory());

        /// <summary>
        /// xUnit builds a new instance for each test, so this wipe runs before every test and no
        /// test sees another test's rows.
        /// </summary>
        public DomainTests()
        {
            TestDatabase.Clean();
        }

        /// <summary>
        /// Returns what Save returns, and callers use its DangBoId as the parent of later units.
        /// Every unit gets PhanTram 30, which the first test reads back after a delete.
        /// </summary>
        private DangBo AddDangBo(string ma, string kyHieu, string ten, int capTren)
        {
            DangBo d = new DangBo { MaDangBo = ma, KyHieu = kyHieu, TenDangBo = ten, DangBoCapTrenId = capTren, PhanTram = 30 };
            return factory.GetDangBoService().Save(d);
        }

        [Fact]
        public void DangBoIsSavedFoundListedAndDeleted()
        {
            var service = factory.GetDangBoService();
            // The top unit has parent 0 and an empty KyHieu. The list below asks for children of
            // this unit with KyHieu <> "", so it returns only the two children.
            DangBo tren = AddDangBo("001", "", "Đảng bộ tỉnh", 0);
            AddDangBo("001001", "A", "Chi bộ A", tren.DangBoId);
            AddDangBo("001002", "B", "Chi bộ B", tren.DangBoId);

            Assert.True(tren.DangBoId > 0);
            Assert.Equal("Chi bộ B", service.GetDangBoByMa("001002").TenDangBo);
            Assert.Equal("001001", service.GetDangBoByKyHieu("A").MaDangBo);
            Assert.Null(service.GetDangBoByMa("999"));
            // Order with false sorts descending, so 001002 comes before 001001.
            var capDuoi = service.List(-1, -1, new ArrayList { "DangBoCapTrenId", "KyHieu" }, new ArrayList { tren.DangBoId, "" }, new ArrayList { "=", "<>" }, new Order("MaDangBo", false));
            Assert.Equal(new[] { "001002", "001001" }, capDuoi.ConvertAll(d => d.MaDangBo).ToArray());

            service.Delete(service.GetDangBoByMa("001002"));
            Assert.Equal(2, service.GetAll().Count);
            Assert.Equal(30m, service.GetById(tren.DangBoId).PhanTram);
        }

        [Fact]
        public void SummaryAndBudgetQueriesFilterByPeriodAndUnit()
        {
            var thn = factory.GetTongHopThuNopService();
            // Quy = (thang + 2) / 3 puts months 1–3 in quarter 1 and month 4 in quarter 2. Month 3
            // gets 3 × 1000.5 = 3001.5, which is the first row of the range below.
            for (int thang = 1; thang <= 4; thang++)
                thn.Save(new TongHopThuNop { MaDangBo = "001001", Thang = thang, Quy = (thang + 2) / 3, Nam = 2026, SoTienDaThu = thang * 1000.5m });
            thn.Save(new TongHopThuNop { MaDangBo = "001002", Thang = 2, Quy = 1, Nam = 2026 });
            // This 2025 row has an empty MaDangBo and falls outside every 2026 query; the test
            // expects GetMaDangBo to leave it out too.
            thn.Save(new TongHopThuNop { MaDangBo = "", Thang = 2, Quy = 1, Nam = 2025 });

            var range = thn.GetByTuThangDenThangMaDangBo(2, 3, 2026, "001001");
            Assert.Equal(new[] { 3, 2 }, range.ConvertAll(t => t.Thang).ToArray());
            Assert.Equal(3001.5m, range[0].SoTienDaThu);
            // Month 2 of 2026 has one row each for 001001 and 001002. Quarter 1 adds 001001's
            // months 1 and 3, giving 4.
            Assert.Equal(2, thn.GetByThangNam(2, 2026).Count);
            Assert.Equal(4, thn.GetByQuyNam(1, 2026).Count);
            Assert.Equal(new[] { "001001", "001002" }, thn.GetMaDangBo().ToArray());
            // MaDangBo = 001001 and Thang <= 2, sorted ascending, yields months 1 and 2.
            Assert.Equal(new[] { 1, 2 }, thn.List(-1, -1, new ArrayList { "MaDangBo", "Thang" }, new ArrayList { "001001", 2 }, new ArrayList { "=", "<=" }, new Order("Thang", true)).ConvertAll(t => t.Thang).ToArray());

            var dt = factory.GetDuToanThuChiService();
            dt.Save(new DuToanThuChi { MaDangBo = "001001", Thang = 1, Quy = 1, Nam = 2026, DTTongChi = 500 });
            // Month 5 lies outside the 1–3 range and inside quarter 2, so each budget query
            // matches exactly one row.
            dt.Save(new DuToanThuChi { MaDangBo = "001001", Thang = 5, Quy = 2, Nam = 2026 });
            Assert.Equal(500m, Assert.Single(dt.GetByTuThangDenThangMaDangBo(1, 3, 2026, "001001")).DTTongChi);
            Assert.Single(dt.GetByQuyNam(2, 2026));
            Assert.Single(dt.GetByThangNam(1, 2026));
            Assert.Equal(new[] { "001001" }, dt.GetMaDangBo().ToArray());
        }

        [Fact]
        public void DanhMucIsFoundByKindAndValue()
        {
            var dm = factory.GetDanhMucService();
            dm.Save(new DanhMuc { MaDanhMuc = "1", TenDanhMuc = "Cấp 1", GiaTri = 1, KieuDanhMuc = 1 });
            dm.Save(new DanhMuc { MaDanhMuc = "2", TenDanhMuc = "Cấp 2", GiaTri = 2, KieuDanhMuc = 1 });
            dm.Save(new DanhMuc { MaDanhMuc = "3", TenDanhMuc = "Loại 3", GiaTri = 3, KieuDanhMuc = 2 });

            // Two entries share kind 1. GetDanhMucByGiaTri returns null when no entry has the
            // value.
            Assert.Equal(2, dm.GetDanhMucByKieuDanhMuc(1).Count);
            Assert.Equal("Loại 3", dm.GetDanhMucByGiaTri(3).TenDanhMuc);
            Assert.Null(dm.GetDanhMucByGiaTri(9));
        }
    }
}
