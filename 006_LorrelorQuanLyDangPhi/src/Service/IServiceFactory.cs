/*
 * Declares the service-layer factory contract with one getter per service interface. Its fourteen
 * entries pair one for one, in the same order, with the getters of IDaoFactory.
 */
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace Lorrelor.QuanLyDangPhi.Service
{
    /// <summary>
    /// Unlike IDaoFactory, it inherits no framework interface, so implementers supply only these
    /// getters.
    /// </summary>
    public interface IServiceFactory
    {   
        IInfoService GetInfoService();
        INamLamViecService GetNamLamViecService();
        IChiDangPhiService GetChiDangPhiService();
        IDangBoService GetDangBoService();
        IDanhMucService GetDanhMucService();
        IDangBoKyBaoCaoService GetDangBoKyBaoCaoService();
        IKyBaoCaoService GetKyBaoCaoService();
        INguoiDungService GetNguoiDungService();
        IThuDangPhiService GetThuDangPhiService();
        ITongHopThuNopService GetTongHopThuNopService();
        IThongTinBaoCaoService GetThongTinBaoCaoService();
        ISoDuService GetSoDuService();
        IChiDangPhiNewService GetChiDangPhiNewService();
        IDuToanThuChiService GetDuToanThuChiService();
    }
}
