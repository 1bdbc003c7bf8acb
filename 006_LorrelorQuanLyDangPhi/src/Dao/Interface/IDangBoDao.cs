/*
 * Data-access contract for DangBo: the generic DAO plus single-record lookups by KyHieu and by
 * MaDangBo.
 */
using AlleFen.Framework.Dao;

using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Dao.Interface
{
    public interface IDangBoDao : IAlleFenDao<DangBo>
    {
        DangBo GetDangBoByKyHieu(string KyHieu);
        DangBo GetDangBoByMa(string MaDangBo);
    }
}
