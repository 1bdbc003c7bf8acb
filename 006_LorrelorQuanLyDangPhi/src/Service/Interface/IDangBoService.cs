/*
 * Service contract for DangBo with the same lookups as IDangBoDao: a single record by KyHieu or by
 * MaDangBo, on top of the generic service.
 */
using AlleFen.Framework.Service;

using Lorrelor.QuanLyDangPhi.Service;
using Lorrelor.QuanLyDangPhi.Dao.Interface;
using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Service.Interface
{
    public interface IDangBoService : IAlleFenService<DangBo>
    {
        DangBo GetDangBoByKyHieu(string KyHieu);
        DangBo GetDangBoByMa(string MaDangBo);
    }
}
