/*
 * Gives DangBoKyBaoCao entities the generic operations of AlleFenAbstractService, backed by the
 * DangBoKyBaoCao DAO taken from the factory at construction. The typed property exposes that same
 * Dao object through its specific interface.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class DangBoKyBaoCaoService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.DangBoKyBaoCao>, Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoKyBaoCaoService
    {
        public DangBoKyBaoCaoService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetDangBoKyBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoKyBaoCaoDao DangBoKyBaoCaoDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoKyBaoCaoDao)Dao; }
            set { Dao = value; }
        }
    }
}
