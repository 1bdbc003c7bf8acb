/*
 * Service contract for DanhMuc with the same lookups as IDanhMucDao, except that the KieuDanhMuc
 * lookup returns List where the DAO returns IList.
 */
using System.Collections.Generic;
using AlleFen.Framework.Service;

using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Service.Interface
{
    public interface IDanhMucService : IAlleFenService<DanhMuc>
    {
        List<DanhMuc> GetDanhMucByKieuDanhMuc(int KieuDanhMuc);
        DanhMuc GetDanhMucByGiaTri(int GiaTri);
    }
}
