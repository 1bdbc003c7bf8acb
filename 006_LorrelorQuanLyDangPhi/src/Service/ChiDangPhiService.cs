using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ChiDangPhiService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>, Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiService
    {
        /// <summary>
        /// The parameter supplies GetChiDangPhiDao. The factory must also implement the framework
        /// IDaoFactory, or the first cast throws.
        /// </summary>
        public ChiDangPhiService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>)IDaoFactory.GetChiDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiDao ChiDangPhiDao
        {
            // Reads and writes the base Dao field. A DAO missing either interface throws on
            // assignment.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>)value; }
        }
    }
}
