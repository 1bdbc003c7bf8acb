using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class KyBaoCaoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.KyBaoCao>, Lorrelor.QuanLyDangPhi.Service.Interface.IKyBaoCaoService
    {
        /// <summary>
        /// The casts throw InvalidCastException if the factory or the DAO it returns lacks the
        /// framework interfaces.
        /// </summary>
        public KyBaoCaoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.KyBaoCao>)IDaoFactory.GetKyBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IKyBaoCaoDao KyBaoCaoDao
        {
            // A typed view of the base Dao field. Assigning the wrong type throws
            // InvalidCastException.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IKyBaoCaoDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.KyBaoCao>)value; }
        }
    }
}
