/*
 * Builds the DAO objects that the service layer works with. Each Get method creates a new DAO from
 * the Dao.NHibernate namespace and returns it through its Dao.Interface type. Nothing is cached or
 * shared between calls, so two calls to the same method yield two separate instances. Service
 * constructors call one of these methods once and keep the result as their Dao, so each service
 * owns its own DAO. All other behaviour comes from AlleFen.Framework.NHibernateDaoFactory and is
 * left unchanged.
 */
using System;
using Lorrelor.QuanLyDangPhi.Dao;

namespace Lorrelor.QuanLyDangPhi
{
    /// <summary>
    /// ServiceFactory is also marked [Serializable] and holds its IDaoFactory in a field. When that
    /// field holds this class, it is serialized along with the ServiceFactory.
    /// </summary>
    [Serializable]
    public class NHibernateDaoFactory : AlleFen.Framework.NHibernateDaoFactory, IDaoFactory
    {

        /// <summary>
        /// A new DAO needs a method both here and on IDaoFactory, because services obtain their
        /// DAOs only through that interface.
        /// </summary>
        public Lorrelor.QuanLyDangPhi.Dao.Interface.IInfoDao GetInfoDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.InfoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.INamLamViecDao GetNamLamViecDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.NamLamViecDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiDao GetChiDangPhiDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.ChiDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoDao GetDangBoDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.DangBoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDanhMucDao GetDanhMucDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.DanhMucDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDangBoKyBaoCaoDao GetDangBoKyBaoCaoDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.DangBoKyBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IKyBaoCaoDao GetKyBaoCaoDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.KyBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.INguoiDungDao GetNguoiDungDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.NguoiDungDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThuDangPhiDao GetThuDangPhiDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.ThuDangPhiDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.ITongHopThuNopDao GetTongHopThuNopDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.TongHopThuNopDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IThongTinBaoCaoDao GetThongTinBaoCaoDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.ThongTinBaoCaoDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.ISoDuDao GetSoDuDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.SoDuDao();
        }

        /// <summary>
        /// Sits alongside GetChiDangPhiDao; the two return different DAO types and never share an
        /// instance.
        /// </summary>
        public Lorrelor.QuanLyDangPhi.Dao.Interface.IChiDangPhiNewDao GetChiDangPhiNewDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.ChiDangPhiNewDao();
        }

        public Lorrelor.QuanLyDangPhi.Dao.Interface.IDuToanThuChiDao GetDuToanThuChiDao()
        {
            return new Lorrelor.QuanLyDangPhi.Dao.NHibernate.DuToanThuChiDao();
        }
    }
}
