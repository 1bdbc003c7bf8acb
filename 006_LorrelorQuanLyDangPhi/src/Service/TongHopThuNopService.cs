/*
 * Service for TongHopThuNop entities whose four query methods pass their arguments unchanged to
 * the DAO taken from the factory at construction. The three period queries return List results;
 * two of them convert with as, and the third returns the DAO result directly.
 */
using System.Collections.Generic;
using AlleFen.Framework;

namespace Lorrelor.QuanLyDangPhi.Service
{
    public class TongHopThuNopService : AlleFen.Framework.Service.AlleFenAbstractService<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>, Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService
    {
        public TongHopThuNopService(Lorrelor.QuanLyDangPhi.Dao.IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetTongHopThuNopDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.ITongHopThuNopDao TongHopThuNopDao
        {
            get { return (Lorrelor.QuanLyDangPhi.Dao.Interface.ITongHopThuNopDao)Dao; }
            set { Dao = value; }
        }

        public List<string> GetMaDangBo()
        {
            return TongHopThuNopDao.GetMaDangBo();
        }

        public List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> GetByThangNam(int _thang, int _nam)
        {
            // If the DAO returns something other than a List<TongHopThuNop>, the as-cast yields
            // null instead of throwing. GetByQuyNam below behaves the same way.
            return TongHopThuNopDao.GetByThangNam(_thang, _nam) as List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>;
        }

        public List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> GetByQuyNam(int _quy, int _nam)
        {
            return TongHopThuNopDao.GetByQuyNam(_quy, _nam) as List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>;
        }

        public List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo)
        {
            // There is no cast here, so the DAO's result is returned as is.
            return TongHopThuNopDao.GetByTuThangDenThangMaDangBo(TuThang, DenThang, Nam, MaDangBo);
        }
    }
}
