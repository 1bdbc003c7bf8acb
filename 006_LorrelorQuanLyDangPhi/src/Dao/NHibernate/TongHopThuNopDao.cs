/*
 * Queries TongHopThuNop rows through HQL on the framework's NHibernate session. It can return
 * distinct non-empty MaDangBo values, the rows for one month or quarter of a year, or one
 * MaDangBo's rows over a month range. Two methods cast the NHibernate list to List<T>.
 */
using System;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using System.Linq;
using NHibernate;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace Lorrelor.QuanLyDangPhi.Dao.NHibernate
{
    [Serializable]
    public sealed class TongHopThuNopDao : AlleFenAbstractNHibernateDao<TongHopThuNop>
                                           , ITongHopThuNopDao
    {
        public List<string> GetMaDangBo()
        {
            string hql = "select distinct a.MaDangBo from TongHopThuNop a where a.MaDangBo <>(:MaDangBo) order by a.MaDangBo asc";

            var qr = this.NHibernateSession.CreateQuery(hql);
            // Binding the empty string excludes blank codes, and null MaDangBo values drop out too
            // because an SQL comparison with null is never true.
            qr.SetParameter("MaDangBo", "");
            return qr.List<string>() as List<string>;
        }

        public IList< TongHopThuNop> GetByThangNam(int _thang, int _nam)
        {
            string hql = "select a from TongHopThuNop a where a.Thang = (:Thang) and a.Nam = (:Nam)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("Thang", _thang);
            qr.SetParameter("Nam", _nam);

            return qr.List<TongHopThuNop>();
        }

        /// <summary>
        /// Quy is compared exactly as stored, and no month conversion happens here.
        /// </summary>
        public IList<TongHopThuNop> GetByQuyNam(int _quy, int _nam)
        {
            string hql = "select a from TongHopThuNop a where a.Quy = (:Quy) and a.Nam = (:Nam)";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("Quy", _quy);
            qr.SetParameter("Nam", _nam);

            return qr.List<TongHopThuNop>();
        }

        public List<TongHopThuNop> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo)
        {
            // Both month bounds are inclusive and results come newest month first. For example,
            // TuThang 3 and DenThang 5 return months 5, 4, 3 of Nam for that code, while TuThang
            // greater than DenThang returns nothing.
            string hql = "select a from TongHopThuNop a where a.Thang >= (:TuThang) and a.Thang <= (:DenThang) and a.MaDangBo= (:MaDangBo) and a.Nam =(:Nam) order by a.Thang desc";

            var qr = this.NHibernateSession.CreateQuery(hql);
            qr.SetParameter("TuThang", TuThang);
            qr.SetParameter("DenThang", DenThang);
            qr.SetParameter("Nam", Nam);
            qr.SetParameter("MaDangBo", MaDangBo);
            return qr.List<TongHopThuNop>() as List<TongHopThuNop>;
        }
    }
}
