/*
 * Service for DanhMuc entities that forwards two lookups, by KieuDanhMuc and by GiaTri, to the DAO
 * obtained from the factory at construction.
 */
using System.Collections.Generic;
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class DanhMucService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.DanhMuc>, Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService
    {
        public DanhMucService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetDanhMucDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDanhMucDao DanhMucDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IDanhMucDao)Dao; }
            set { Dao = value; }
        }

        public List<Lorrelor.QuanLyDangPhi.Data.DanhMuc> GetDanhMucByKieuDanhMuc(int KieuDanhMuc)
        {
            // The as-cast returns null instead of throwing when the DAO's result is not a
            // List<DanhMuc>. Callers therefore get null both for a list of another concrete type
            // and for a null result.
            return DanhMucDao.GetDanhMucByKieuDanhMuc(KieuDanhMuc) as List<Lorrelor.QuanLyDangPhi.Data.DanhMuc>;
        }

        public Lorrelor.QuanLyDangPhi.Data.DanhMuc GetDanhMucByGiaTri(int GiaTri)
        {
            return DanhMucDao.GetDanhMucByGiaTri(GiaTri);
        }
    }
}
