using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class NguoiDungService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.NguoiDung>, Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService
    {
        /// <summary>
        /// Both casts throw InvalidCastException if the factory or the DAO it returns lacks the
        /// framework interface.
        /// </summary>
        public NguoiDungService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = (AlleFen.Framework.Dao.IDaoFactory)IDaoFactory;
            this.Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.NguoiDung>)IDaoFactory.GetNguoiDungDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.INguoiDungDao NguoiDungDao
        {
            // A typed view of the same Dao field, so setting it replaces the DAO the base service
            // uses.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.INguoiDungDao)Dao; }
            set { Dao = (AlleFen.Framework.Dao.IAlleFenDao<Lorrelor.QuanLyDangPhi.Data.NguoiDung>)value; }
        }
    }
}
