/*
 * Binds the generic base service to DuToanThuChi, taking its DAO from the factory in the
 * constructor and exposing it through DuToanThuChiDao. The query methods pass their arguments
 * straight to that DAO and return its results without filtering or reshaping them, so any
 * validation of months, quarters or years happens in the DAO.
 */
using System.Collections.Generic;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Dao;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using AlleFen.Framework.Service;
using NHibernate.Criterion;
namespace Lorrelor.QuanLyDangPhi.Service
{
    public class DuToanThuChiService : AlleFenAbstractService<DuToanThuChi>, IDuToanThuChiService
    {

        public DuToanThuChiService(IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetDuToanThuChiDao();
        }

        public IDuToanThuChiDao DuToanThuChiDao
        {
            get { return (IDuToanThuChiDao)Dao; }
            set { Dao = value; }
        }


		/// <summary>
		/// Get list MaDangBo
		/// </summary>
		/// <returns></returns>
		public List<string> GetMaDangBo()
		{
			// The list comes straight from the DAO, without copying or sorting.
			return DuToanThuChiDao.GetMaDangBo();
		}

        /// <summary>
        /// Lấy thông tin theo tháng năm
        /// </summary>
        /// <param name="_thang"></param>
        /// <param name="_nam"></param>
        /// <returns></returns>
        public List<DuToanThuChi> GetByThangNam(int _thang, int _nam)
        {
            // The as cast gives null, not an exception, when the DAO's result is not a
            // List<DuToanThuChi>, so callers must handle a null return.
            return DuToanThuChiDao.GetByThangNam(_thang, _nam) as List<DuToanThuChi>;
        }

		/// <summary>
		/// Lấy thông tin theo quý năm
		/// </summary>
		/// <param name="_quy"></param>
		/// <param name="_nam"></param>
		/// <returns></returns>
		public List<DuToanThuChi> GetByQuyNam(int _quy, int _nam)
		{
			// Like GetByThangNam, this returns null when the DAO's result is not a
			// List<DuToanThuChi>.
			return DuToanThuChiDao.GetByQuyNam(_quy, _nam) as List<DuToanThuChi>;
		}

        public List<DuToanThuChi> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo)
        {
            // Unlike the two queries above, the DAO result is returned as is, with no cast.
            return DuToanThuChiDao.GetByTuThangDenThangMaDangBo(TuThang, DenThang, Nam, MaDangBo);
        }
    }
}
