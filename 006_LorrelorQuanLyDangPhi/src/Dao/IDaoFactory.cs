/*
 * Declares the application's DAO factory contract, which adds one getter per domain DAO interface
 * to the framework's factory so that callers can reach every repository through one object.
 */
using AlleFen.Framework.Dao;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;

namespace Lorrelor.QuanLyDangPhi.Dao
{
    /// <summary>
    /// Inherits the framework factory's members, so an implementation must provide those as well as
    /// the getters declared here.
    /// </summary>
    public interface IDaoFactory : AlleFen.Framework.Dao.IDaoFactory
    {
        IInfoDao GetInfoDao();
        INamLamViecDao GetNamLamViecDao();
        IChiDangPhiDao GetChiDangPhiDao();
        IDangBoDao GetDangBoDao();
        IDanhMucDao GetDanhMucDao();
        IDangBoKyBaoCaoDao GetDangBoKyBaoCaoDao();
        IKyBaoCaoDao GetKyBaoCaoDao();
        INguoiDungDao GetNguoiDungDao();
        IThuDangPhiDao GetThuDangPhiDao();
        ITongHopThuNopDao GetTongHopThuNopDao();
        IThongTinBaoCaoDao GetThongTinBaoCaoDao();
        ISoDuDao GetSoDuDao();
        IChiDangPhiNewDao GetChiDangPhiNewDao();
        IDuToanThuChiDao GetDuToanThuChiDao();
    }
}
