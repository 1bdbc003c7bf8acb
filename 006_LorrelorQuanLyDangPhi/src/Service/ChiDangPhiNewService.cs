/*
 * Binds the generic base service to ChiDangPhiNew: the constructor stores the factory and takes
 * this entity's DAO from it, and ChiDangPhiNewDao exposes that same Dao slot in typed form.
 */
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Dao;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using AlleFen.Framework.Service;
using NHibernate.Criterion;
namespace Lorrelor.QuanLyDangPhi.Service
{
    public class ChiDangPhiNewService : AlleFenAbstractService<ChiDangPhiNew>, IChiDangPhiNewService
    {

        public ChiDangPhiNewService(IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetChiDangPhiNewDao();
        }

        public IChiDangPhiNewDao ChiDangPhiNewDao
        {
            // The cast runs on every read, so a Dao object that does not implement
            // IChiDangPhiNewDao fails here.
            get { return (IChiDangPhiNewDao)Dao; }
            set { Dao = value; }
        }
    }
}
