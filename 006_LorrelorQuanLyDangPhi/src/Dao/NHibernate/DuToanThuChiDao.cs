/*
 * NHibernate implementation of IDuToanThuChiDao. Each method builds an HQL query on the session
 * inherited from the generic base class, binds its named parameters and runs it against the
 * DuToanThuChi mapping. The methods are independent and share no state beyond that session, so
 * they can be called in any order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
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
    public sealed class DuToanThuChiDao : AlleFenAbstractNHibernateDao<DuToanThuChi>, IDuToanThuChiDao
    {
        public List<string> GetMaDangBo()
        {
            IQuery query = this.NHibernateSession.CreateQuery("select distinct a.MaDangBo from DuToanThuChi a where a.MaDangBo <>(:MaDangBo) order by a.MaDangBo asc");
            // Binding an empty string leaves out records whose MaDangBo is empty. Together,
            // distinct and the ascending sort return each remaining code once, in order.
            query.SetParameter("MaDangBo", "");
            return query.List<string>() as List<string>;
        }

        public IList<DuToanThuChi> GetByThangNam(int _thang, int _nam)
        {
            // Only exact matches on both month and year are returned, in no set order. A month and
            // year with no records gives an empty list.
            IQuery query = this.NHibernateSession.CreateQuery("select a from DuToanThuChi a where a.Thang = (:Thang) and a.Nam = (:Nam)");
            query.SetParameter("Thang", _thang);
            query.SetParameter("Nam", _nam);
            return query.List<DuToanThuChi>();            
        }

        public IList<DuToanThuChi> GetByQuyNam(int _quy, int _nam)
        {
            // Works like the month query, but filters on the Quy column together with the year.
            IQuery query = this.NHibernateSession.CreateQuery("select a from DuToanThuChi a where a.Quy = (:Quy) and a.Nam = (:Nam)");
            query.SetParameter("Quy", _quy);
            query.SetParameter("Nam", _nam);
            return query.List<DuToanThuChi>();            
        }

        public List<DuToanThuChi> GetByTuThangDenThangMaDangBo(int TuThang, int DenThang, int Nam, string MaDangBo)
        {
            // Both month bounds are inclusive, and results come newest month first. For example,
            // TuThang 3 and DenThang 5 return months 5, 4 and 3 of year Nam for that MaDangBo. A
            // TuThang greater than DenThang matches nothing.
            IQuery query = this.NHibernateSession.CreateQuery("select a from DuToanThuChi a where a.Thang >= (:TuThang) and a.Thang <= (:DenThang) and a.MaDangBo= (:MaDangBo) and a.Nam =(:Nam) order by a.Thang desc");
            query.SetParameter("TuThang", TuThang);
            query.SetParameter("DenThang", DenThang);
            query.SetParameter("Nam", Nam);
            query.SetParameter("MaDangBo", MaDangBo);
            return query.List<DuToanThuChi>() as List<DuToanThuChi>;
        }
    }
}
