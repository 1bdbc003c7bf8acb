/*
 * Links the Info service to its DAO by storing the factory and the DAO it returns on the base
 * service; InfoDao is a cast view of that DAO.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class InfoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.Info>, Lorrelor.QuanLyDangPhi.Service.Interface.IInfoService
    {
        public InfoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetInfoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IInfoDao InfoDao
        {
            // Shares the base Dao field.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IInfoDao)Dao; }
            set { Dao = value; }
        }
    }
}
