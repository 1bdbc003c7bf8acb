/*
 * Ties the ChiDangPhi service to its DAO: the factory passed in is kept on the base service, and
 * the DAO it returns becomes the base Dao that ChiDangPhiDao casts back.
 */
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ChiDangPhiService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>, Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiService
    {
        /// <summary>
        /// The parameter supplies GetChiDangPhiDao.
        /// </summary>
        public ChiDangPhiService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            // A null factory throws NullReferenceException here, after the null has already been
            // stored above.
            this.Dao = IDaoFactory.GetChiDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiDao ChiDangPhiDao
        {
            // Reads and writes the base Dao field.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiDao)Dao; }
            set { Dao = value; }
        }
    }
}
