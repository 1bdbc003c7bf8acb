using System.Collections.Generic;
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class DanhMucService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.DanhMuc>, Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService
    {
        /// <summary>
        /// Both casts throw InvalidCastException if the factory or its DAO lacks the framework
        /// interface.
        /// </summary>
        public DanhMucService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.DanhMuc>)IDaoFactory.GetDanhMucDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDanhMucDao DanhMucDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IDanhMucDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.DanhMuc>)value; }
        }

        public List<Lorrelor.QuanLyDangPhi.Data.DanhMuc> GetDanhMucByKieuDanhMuc(int KieuDanhMuc)
        {
            // The as cast yields null, not an exception, when the DAO result is not a
            // List<DanhMuc>.
            return DanhMucDao.GetDanhMucByKieuDanhMuc(KieuDanhMuc) as List<Lorrelor.QuanLyDangPhi.Data.DanhMuc>;
        }

        public Lorrelor.QuanLyDangPhi.Data.DanhMuc GetDanhMucByGiaTri(int GiaTri)
        {
            // Returns whatever the DAO gives for this value, with no checks of its own.
            return DanhMucDao.GetDanhMucByGiaTri(GiaTri);
        }
    }
}
