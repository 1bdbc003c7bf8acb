using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class SoDuService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.SoDu>, Lorrelor.QuanLyDangPhi.Service.Interface.ISoDuService
    {
        public SoDuService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetSoDuDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.ISoDuDao SoDuDao
        {
            // Casts the base Dao field. A value of the wrong type throws, while null
            // passes.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.ISoDuDao)Dao; }
            set { Dao = value; }
        }
    }
}
