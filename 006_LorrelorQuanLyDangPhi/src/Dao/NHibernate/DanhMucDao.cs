/*
 * Reads DanhMuc rows through HQL on the base class's NHibernate session, either every row of one
 * KieuDanhMuc or the first row with a given GiaTri.
 */
using System;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using System.Linq;
using NHibernate;

namespace Lorrelor.QuanLyDangPhi.Dao.NHibernate
{
    [Serializable]
    public sealed class DanhMucDao : AlleFenAbstractNHibernateDao<DanhMuc>
                                                  , IDanhMucDao
    {
        public IList<DanhMuc> GetDanhMucByKieuDanhMuc(int KieuDanhMuc)
        {
            string hql = "select a from DanhMuc a where a.KieuDanhMuc = (:KieuDanhMuc)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("KieuDanhMuc", KieuDanhMuc);
            // Returns an empty list, not null, when no row has this type.
            return qr.List<DanhMuc>();
        }

        public DanhMuc GetDanhMucByGiaTri(int GiaTri)
        {
            string hql = "select a from DanhMuc a where a.GiaTri = (:GiaTri)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("GiaTri", GiaTri);
            // GiaTri is matched across all KieuDanhMuc, so equal values in different types
            // collide, and the cap returns one of them arbitrarily.
            qr.SetMaxResults(1);
            return (DanhMuc )qr.UniqueResult();
        }
    }
}
