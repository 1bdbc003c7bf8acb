/*
 * Service contract for DuToanThuChi with the same four queries as IDuToanThuChiDao. Here the
 * month-and-year and quarter-and-year lookups return List, where the DAO versions return IList.
 */
using System.Collections.Generic;
using AlleFen.Framework.Service;

using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Service.Interface
{
    public interface IDuToanThuChiService : IAlleFenService<DuToanThuChi>
    {
        List<string> GetMaDangBo();
        List<DuToanThuChi> GetByThangNam(int _thang, int _nam);
        List<DuToanThuChi> GetByQuyNam(int _quy, int _nam);
        List<DuToanThuChi> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo);
    }
}
