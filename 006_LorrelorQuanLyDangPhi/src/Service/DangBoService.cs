/*
 * Service for DangBo entities. The constructor pulls its DAO from the given factory into the base
 * Dao. The two lookup methods pass their string argument unchanged to that DAO through the typed
 * DangBoDao property and return whatever it returns.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class DangBoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.DangBo>, Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService
    {
        public DangBoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetDangBoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoDao DangBoDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoDao)Dao; }
            // Replacing Dao here changes both lookups below, since they read the DAO through this
            // property on every call.
            set { Dao = value; }
        }

        public Lorrelor.QuanLyDangPhi.Data.DangBo GetDangBoByKyHieu(string strKyHieu)
        {
            return DangBoDao.GetDangBoByKyHieu(strKyHieu);
        }

        public Lorrelor.QuanLyDangPhi.Data.DangBo GetDangBoByMa(string strMaDangBo)
        {
            return DangBoDao.GetDangBoByMa(strMaDangBo);
        }
    }
}
