/*
 * Hands out service objects, each built on the single IDaoFactory passed to the constructor. Every
 * Get method creates a fresh service, and that service's constructor in turn asks the factory for
 * its DAO, so no service or DAO is reused between calls. The factory must be set before any Get
 * method runs. With a null factory, the services whose constructors call it fail with a
 * NullReferenceException inside that constructor, not here.
 */
using System;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Dao;
using Lorrelor.QuanLyDangPhi.Service;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace Lorrelor.QuanLyDangPhi.Service
{
    [Serializable]
    public class ServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Shared by every service created afterwards. It is part of the serialized state of this
        /// [Serializable] class.
        /// </summary>
        private IDaoFactory _IDaoFactory;

        public Lorrelor.QuanLyDangPhi.Service.Interface.IInfoService GetInfoService()
        {
            return new InfoService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.INamLamViecService GetNamLamViecService()
        {
            return new NamLamViecService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiService GetChiDangPhiService()
        {
            return new ChiDangPhiService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService GetDangBoService()
        {
            return new DangBoService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService GetDanhMucService()
        {
            return new DanhMucService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoKyBaoCaoService GetDangBoKyBaoCaoService()
        {
            return new DangBoKyBaoCaoService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IKyBaoCaoService GetKyBaoCaoService()
        {
            return new KyBaoCaoService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.INguoiDungService GetNguoiDungService()
        {
            return new NguoiDungService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService GetThuDangPhiService()
        {
            return new ThuDangPhiService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService GetTongHopThuNopService()
        {
            return new TongHopThuNopService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IThongTinBaoCaoService GetThongTinBaoCaoService()
        {
            return new ThongTinBaoCaoService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.ISoDuService GetSoDuService()
        {
            return new SoDuService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiNewService GetChiDangPhiNewService()
        {
            return new ChiDangPhiNewService(IDaoFactory);
        }

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDuToanThuChiService GetDuToanThuChiService()
        {
            return new DuToanThuChiService(IDaoFactory);
        }

        /// <summary>
        /// Protected, so subclasses can swap the factory. Services created earlier keep the factory
        /// they were given, because their constructors copy the reference.
        /// </summary>
        protected IDaoFactory IDaoFactory
        {
            get { return _IDaoFactory; }
            set { _IDaoFactory = value; }
        }

        /// <summary>
        /// There is no null check: a null argument is stored as is and only surfaces when a Get
        /// method builds a service.
        /// </summary>
        public ServiceFactory(IDaoFactory IDaoFactory)
        {
            this.IDaoFactory = IDaoFactory;
        }
    }
}
