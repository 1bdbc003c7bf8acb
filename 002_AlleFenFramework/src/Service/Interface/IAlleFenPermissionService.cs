/*
 * Gives the generic AlleFen service over AlleFenPermission a type of its own and adds no members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenPermissionService : IAlleFenService<AlleFenPermission>
    {
    }
}
