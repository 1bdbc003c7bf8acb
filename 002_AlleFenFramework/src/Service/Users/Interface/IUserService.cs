/*
 * User-to-role queries within a portal, application and module scope: a membership test, a user's
 * roles looked up by user id or by user name, and the users holding a role.
 */
using System.Collections.Generic;
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Users.Interface
{
    public interface IUserService
    {
        bool IsUserInRole(string userId, string roleId, string portalId, string applicationId, string moduleId);
        List<AlleFenRoles> GetListRoleByUserId(string userId, string portalId, string applicationId, string moduleId);
        List<AlleFenRoles> GetListRoleByUserName(string UserName, string portalId, string applicationId, string moduleId);
        List<AlleFenUsers> GetListUserByRoleId(string RoleId, string portalId, string applicationId, string moduleId);
    }
}
