/*
 * Gives the generic AlleFen service over AlleFenPermissionObject a type of its own and adds no
 * members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenPermissionObjectService : IAlleFenService<AlleFenPermissionObject>
    {
    }
}
