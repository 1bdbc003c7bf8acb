using System;
using NHibernate;
using NHibernate.Criterion;
using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Dao.Interface;

namespace Lorrelor.QuanLyDangPhi.Dao.NHibernate
{
    /// <summary>
    /// ChiDangPhiNewDao.
    /// </summary>
    [Serializable]
    public sealed class ChiDangPhiNewDao : AlleFenAbstractNHibernateDao<ChiDangPhiNew>, IChiDangPhiNewDao
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChiDangPhiNewDao()
        {


        }
    }
}
