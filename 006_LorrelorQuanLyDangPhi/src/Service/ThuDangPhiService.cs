/*
 * Pairs the ThuDangPhi service with its DAO: the constructor saves the factory and the DAO it
 * supplies on the base service, and ThuDangPhiDao exposes that DAO typed.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ThuDangPhiService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>, Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService
    {
        public ThuDangPhiService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetThuDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThuDangPhiDao ThuDangPhiDao
        {
            // A typed view of the base Dao field.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IThuDangPhiDao)Dao; }
            set { Dao = value; }
        }
    }
}
