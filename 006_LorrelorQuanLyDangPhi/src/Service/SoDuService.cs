using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class SoDuService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.SoDu>, Lorrelor.QuanLyDangPhi.Service.Interface.ISoDuService
    {
        /// <summary>
        /// Both casts throw InvalidCastException when the factory or its DAO lacks the framework
        /// interface.
        /// </summary>
        public SoDuService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.SoDu>)IDaoFactory.GetSoDuDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.ISoDuDao SoDuDao
        {
            // Casts the base Dao field both ways. A value of the wrong type throws, while null
            // passes.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.ISoDuDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.SoDu>)value; }
        }
    }
}
