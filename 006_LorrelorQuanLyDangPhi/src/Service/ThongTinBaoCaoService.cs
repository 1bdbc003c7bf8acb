/*
 * Binds the ThongTinBaoCao service to its DAO: the factory and the DAO it supplies are both kept
 * on the base service, and ThongTinBaoCaoDao casts that DAO back to its own interface.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ThongTinBaoCaoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ThongTinBaoCao>, Lorrelor.QuanLyDangPhi.Service.Interface.IThongTinBaoCaoService
    {
        public ThongTinBaoCaoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetThongTinBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThongTinBaoCaoDao ThongTinBaoCaoDao
        {
            // Shares the base Dao field.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IThongTinBaoCaoDao)Dao; }
            set { Dao = value; }
        }
    }
}
