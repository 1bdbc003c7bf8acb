/*
 * NHibernate DAO for KyBaoCao. Its body is empty, so every operation, including those IKyBaoCaoDao
 * requires, comes from the generic base class.
 */
using System;
using AlleFen.Framework.Dao;
using NHibernate;
using NHibernate.Criterion;

using Lorrelor.QuanLyDangPhi.Dao;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service;

namespace Lorrelor.QuanLyDangPhi.Dao.NHibernate
{
    [Serializable]
    public sealed class KyBaoCaoDao : AlleFenAbstractNHibernateDao<KyBaoCao>, IKyBaoCaoDao
    {
    }
}
