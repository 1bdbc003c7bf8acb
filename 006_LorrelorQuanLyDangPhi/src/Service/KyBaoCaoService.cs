/*
 * Connects the KyBaoCao service to its DAO: the constructor stores the factory and the DAO it
 * yields on the base service, and KyBaoCaoDao reads or replaces that DAO.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class KyBaoCaoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.KyBaoCao>, Lorrelor.QuanLyDangPhi.Service.Interface.IKyBaoCaoService
    {
        public KyBaoCaoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetKyBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IKyBaoCaoDao KyBaoCaoDao
        {
            // A typed view of the base Dao field.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IKyBaoCaoDao)Dao; }
            // Assigning null here clears the base Dao as well.
            set { Dao = value; }
        }
    }
}
