/*
 * Role management scoped by portal, application and module ids: creating and deleting roles,
 * adding and removing a user's membership, and listing a scope's roles or the users in one role.
 * Ids are passed as strings throughout.
 */
using System.Collections.Generic;
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Roles.Interface
{
    public interface IRoleService
    {
        void AddRole(string roleId, string roleName, string portalId, string applicationId, string moduleId);
        void AddUserRole(string userId, string roleId, string portalId, string applicationId, string moduleId);
        void DeleteUserRole(string userId, string roleId, string portalId, string applicationId, string moduleId);
        void DeleteRole(string roleId, string portalId, string applicationId, string moduleId);
        List<AlleFenRoles> GetRoles(string portalId, string applicationId, string moduleId);
        List<AlleFenUsers> GetListUserInRole(string roleId, string portalId, string applicationId, string moduleId);
    }
}
