/*
 * Data-access contract for DanhMuc: the generic DAO plus a list lookup by KieuDanhMuc and a
 * single-record lookup by GiaTri.
 */
using System.Collections.Generic;
using AlleFen.Framework.Dao;

using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Dao.Interface
{
    public interface IDanhMucDao : IAlleFenDao<DanhMuc>
    {
        IList<DanhMuc> GetDanhMucByKieuDanhMuc(int KieuDanhMuc);
        DanhMuc GetDanhMucByGiaTri(int GiaTri);
    }
}
