/*
 * Permission checks and writes, each scoped by portal, application and module id strings. A
 * generic owner is named by an id plus an owner type, and an object by an id plus an object type.
 * The user and role checks take the same arguments minus the owner type. SetPermission stores an
 * allow or deny flag, and the list method returns AlleFenPermission records for one owner and
 * object.
 */
using System.Collections.Generic;
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Permission.Interface
{
    public interface IPermissionService
    {
        bool IsOwnerHasPermissionOnObject(string ownerId, string ownerType, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId);
        bool IsUserHasPermissionOnObject(string userId, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId);
        bool IsRoleHasPermissionOnObject(string roleId, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId);
        void SetPermission(string ownerId, string ownerType, string permissionId, bool allowAccess, string objectId, string objectType, string portalId, string applicationId, string moduleId);
        bool IsUserInRole(string userId, string roleId, string portalId, string applicationId, string moduleId);
        List<AlleFenPermission> GetListPermissionOnObject(string ownerId, string ownerType, string objectId, string objectType, string portalId, string applicationId, string moduleId);
    }
}
