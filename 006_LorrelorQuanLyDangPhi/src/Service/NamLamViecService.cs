using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class NamLamViecService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.NamLamViec>, Lorrelor.QuanLyDangPhi.Service.Interface.INamLamViecService
    {
        /// <summary>
        /// The bare name IDaoFactory here is the parameter. this.IDaoFactory is the framework-typed
        /// base member.
        /// </summary>
        public NamLamViecService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetNamLamViecDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.INamLamViecDao NamLamViecDao
        {
            // The same object as Dao, so assigning here also changes what the base service uses.
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.INamLamViecDao)Dao; }
            set { Dao = value; }
        }
    }
}
