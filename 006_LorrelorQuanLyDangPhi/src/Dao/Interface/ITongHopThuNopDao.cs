/*
 * Data-access contract for TongHopThuNop, with the same shape as the DuToanThuChi one. It adds
 * queries by month and year, by quarter and year, and by a month range for one MaDangBo, plus the
 * distinct MaDangBo values.
 */
using System.Collections.Generic;

using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Data;

namespace Lorrelor.QuanLyDangPhi.Dao.Interface
{
    public interface ITongHopThuNopDao : IAlleFenDao<TongHopThuNop>
    {
        List<string> GetMaDangBo();
        IList<TongHopThuNop> GetByThangNam(int _thang, int _nam);
        IList<TongHopThuNop> GetByQuyNam(int _quy, int _nam);
        List<TongHopThuNop> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo);
    }
}
