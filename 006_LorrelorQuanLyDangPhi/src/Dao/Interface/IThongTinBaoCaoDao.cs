/*
 * Gives the generic AlleFen data access over ThongTinBaoCao a type of its own and adds no members.
 */
using AlleFen.Framework.Dao;

using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Dao.Interface
{
    public interface IThongTinBaoCaoDao : IAlleFenDao<ThongTinBaoCao>
    {
    }
}
