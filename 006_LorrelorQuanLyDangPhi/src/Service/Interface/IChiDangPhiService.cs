/*
 * Gives the generic AlleFen service over ChiDangPhi a type of its own and adds no members.
 */
using AlleFen.Framework.Service;

using Lorrelor.QuanLyDangPhi.Data;
namespace Lorrelor.QuanLyDangPhi.Service.Interface
{
    public interface IChiDangPhiService : IAlleFenService<ChiDangPhi>
    {
    }
}
