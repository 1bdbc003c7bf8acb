using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ThuDangPhiService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>, Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService
    {
        /// <summary>
        /// The factory must implement both factory interfaces and its DAO the framework interface;
        /// otherwise the casts throw InvalidCastException.
        /// </summary>
        public ThuDangPhiService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>)IDaoFactory.GetThuDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThuDangPhiDao ThuDangPhiDao
        {
            // A typed view of the base Dao field. Assigning a DAO without both interfaces throws.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IThuDangPhiDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>)value; }
        }
    }
}
