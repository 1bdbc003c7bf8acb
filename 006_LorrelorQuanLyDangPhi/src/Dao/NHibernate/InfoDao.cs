/*
 * NHibernate DAO for Data.Info. Its body is empty, so every operation, including those IInfoDao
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
    public sealed class InfoDao : AlleFenAbstractNHibernateDao<Data.Info>, IInfoDao
    {
    }
}
