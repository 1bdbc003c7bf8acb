using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class InfoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.Info>, Lorrelor.QuanLyDangPhi.Service.Interface.IInfoService
    {
        /// <summary>
        /// The casts throw InvalidCastException if the factory or its InfoDao lacks the framework
        /// interfaces.
        /// </summary>
        public InfoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.Info>)IDaoFactory.GetInfoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IInfoDao InfoDao
        {
            // Shares the base Dao field. Setting a DAO of the wrong type throws
            // InvalidCastException.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IInfoDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.Info>)value; }
        }
    }
}
