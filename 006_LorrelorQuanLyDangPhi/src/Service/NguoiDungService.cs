/*
 * Service for NguoiDung entities with no methods of its own. It binds the base class's generic
 * operations to the NguoiDung DAO from the factory and exposes that DAO through a typed property.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class NguoiDungService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.NguoiDung>, Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService
    {
        public NguoiDungService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetNguoiDungDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.INguoiDungDao NguoiDungDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.INguoiDungDao)Dao; }
            set { Dao = value; }
        }
    }
}
