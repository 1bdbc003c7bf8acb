using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ThongTinBaoCaoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ThongTinBaoCao>, Lorrelor.QuanLyDangPhi.Service.Interface.IThongTinBaoCaoService
    {
        /// <summary>
        /// The factory must implement both factory interfaces and its DAO the framework interface,
        /// or construction throws InvalidCastException.
        /// </summary>
        public ThongTinBaoCaoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ThongTinBaoCao>)IDaoFactory.GetThongTinBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThongTinBaoCaoDao ThongTinBaoCaoDao
        {
            // Shares the base Dao field. Assigning a DAO missing either interface throws.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IThongTinBaoCaoDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.ThongTinBaoCao>)value; }
        }
    }
}
