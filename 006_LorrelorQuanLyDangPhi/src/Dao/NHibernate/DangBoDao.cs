/*
 * Finds single DangBo records by an exact string match in HQL, using the NHibernate session from
 * the framework base class, which also supplies generic persistence for the entity.
 */
using System;
using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using System.Linq;
using NHibernate;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace Lorrelor.QuanLyDangPhi.Dao.NHibernate
{
    [Serializable]
    public sealed class DangBoDao : AlleFenAbstractNHibernateDao<DangBo>
                                                  , IDangBoDao
    {
        public DangBo GetDangBoByKyHieu(string strKyHieu)
        {
            string hql = "select a from DangBo a where a.KyHieu = (:strKyHieu)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("strKyHieu", strKyHieu);
            // The one-row cap stops UniqueResult from throwing on duplicate codes; with no
            // ordering, which duplicate comes back is unspecified, and no match gives null.
            qr.SetMaxResults(1);
            return (DangBo )qr.UniqueResult();
        }

        public DangBo GetDangBoByMa(string MaDangBo)
        {
            string hql = "select a from DangBo a where a.MaDangBo = (:MaDangBo)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("MaDangBo", MaDangBo);
            qr.SetMaxResults(1);
            return (DangBo)qr.UniqueResult();
        }
    }
}
