/*
 * Data access for AlleFenOwnerPermissionObject; adds nothing to IAlleFenDao's members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenOwnerPermissionObjectDao : IAlleFenDao<AlleFenOwnerPermissionObject>
    {
    }
}
