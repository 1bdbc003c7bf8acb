/*
 * Data access for AlleFenRoles; adds nothing to IAlleFenDao's members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenRolesDao : IAlleFenDao<AlleFenRoles>
    {
    }
}
