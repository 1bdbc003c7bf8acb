/*
 * Extends the generic user DAO with a lookup of users in a role, scoped by portal, application and
 * module ids.
 */
using System.Collections.Generic;
using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenUsersDao : IAlleFenDao<AlleFenUsers>
    {
        List<AlleFenUsers> GetListUserByRoleId(string RoleId, string portalId, string applicationId, string moduleId);
    }
}
