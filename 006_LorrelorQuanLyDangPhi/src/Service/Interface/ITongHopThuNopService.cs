/*
 * Service contract for TongHopThuNop with the same four queries as ITongHopThuNopDao. Here the
 * month-and-year and quarter-and-year lookups return List, where the DAO versions return IList.
 */
using System.Collections.Generic;
using AlleFen.Framework.Service;

using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;

namespace Lorrelor.QuanLyDangPhi.Service.Interface
{
    public interface ITongHopThuNopService : IAlleFenService<TongHopThuNop>
    {
        List<string> GetMaDangBo();
        List<TongHopThuNop> GetByThangNam(int _thang, int _nam);
        List<TongHopThuNop> GetByQuyNam(int _quy, int _nam);
        List<TongHopThuNop> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo);
    }
}
