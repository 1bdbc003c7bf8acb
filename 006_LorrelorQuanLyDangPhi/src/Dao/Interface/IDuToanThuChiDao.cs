/*
 * Data-access contract for DuToanThuChi. It adds to the generic DAO queries by month and year, by
 * quarter and year, and by a month range for one MaDangBo, plus the distinct MaDangBo values.
 */
using System.Collections.Generic;
using AlleFen.Framework.Dao;

using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Dao.Interface
{
    public interface IDuToanThuChiDao : IAlleFenDao<DuToanThuChi>
    {
        List<string> GetMaDangBo();
        IList<DuToanThuChi> GetByThangNam(int _thang, int _nam);
        IList<DuToanThuChi> GetByQuyNam(int _quy, int _nam);
        List<DuToanThuChi> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo);
    }
}
