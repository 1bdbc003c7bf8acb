/*
 * Answers permission questions by looking up owner–permission–object link rows, where a row for a
 * given owner id and type, permission and object means access. Users are checked directly and then
 * through each role UserService reports for them, and SetPermission creates or removes the row.
 * GetListPermissionOnObject lists permissions in a scope and marks each with AllowAccess.
 * UserService and DaoFactory must be supplied before those paths run. The link lookups instead
 * build their own NHibernate-backed service on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Service.Permission.Interface;
using AlleFen.Framework.Data;
using AlleFen.Framework.Dao.Interface;
using AlleFen.Framework.Service.Roles.Interface;
using AlleFen.Framework.Service.Users.Interface;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Framework.Service.Permission
{
    public class PermissionService : IPermissionService
    {
        public bool IsOwnerHasPermissionOnObject(string ownerId, string ownerType, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId)
        {
            // get ownerpermissionobject entity
            IAlleFenOwnerPermissionObjectService ownerPermissionObjectService = new AlleFenOwnerPermissionObjectService(new NHibernateDaoFactory());
            // The key entity holds the object, permission and owner values and is itself passed as
            // the id to GetById. A non-null result means the grant exists.
            AlleFenOwnerPermissionObject ownerPermissionObject = new AlleFenOwnerPermissionObject();
            ownerPermissionObject.ObjectId = objectId;
            ownerPermissionObject.PermissionId = permissionId;
            ownerPermissionObject.ObjectType = objectType;
            ownerPermissionObject.OwnerId = ownerId;
            ownerPermissionObject.OwnerType = ownerType;

            return !(ownerPermissionObjectService.GetById(ownerPermissionObject) == null);
        }

        public bool IsUserHasPermissionOnObject(string userId, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId)
        {

            // The user's own grant is checked first. The role list is fetched in any case, but
            // when the user already holds the grant the || short-circuits and the loop breaks on
            // its first pass. Example: with no direct link, roles A and B, and only B linked, A is
            // checked, then B, and true is returned. UserService must be set, or the role lookup
            // throws.
            bool hasPermission = IsOwnerHasPermissionOnObject(userId, Const.User, permissionId, objectId, objectType, portalId, applicationId, moduleId);

            // Check role
            IList Roles = UserService.GetListRoleByUserId(userId, portalId, applicationId, moduleId);
            // A null role list leaves the answer at the direct check. Each element must be an
            // AlleFenRoles, or the cast throws.
            if (!(Roles == null))
            {
                for (int i = 0; i < Roles.Count; i++)
                {
                    AlleFenRoles role = (AlleFenRoles)Roles[i];
                    hasPermission = hasPermission || IsOwnerHasPermissionOnObject(role.RoleId, Const.Role, permissionId, objectId, objectType, portalId, applicationId, moduleId);
                    if (hasPermission)
                        break;
                }
            }
            return hasPermission;
        }

        public bool IsRoleHasPermissionOnObject(string roleId, string permissionId, string objectId, string objectType, string portalId, string applicationId, string moduleId)
        {
            // Checks role grants only; unlike the user check, no membership lookup follows.
            return IsOwnerHasPermissionOnObject(roleId, Const.Role, permissionId, objectId, objectType, portalId, applicationId, moduleId);
        }

        /// <summary>
        /// Works on the same five-value link row as the checks above. Like them, it builds its own
        /// NHibernate-backed service rather than using DaoFactory.
        /// </summary>
        public void SetPermission(string ownerId, string ownerType, string permissionId, bool allowAccess, string objectId, string objectType, string portalId, string applicationId, string moduleId)
        {
            IAlleFenOwnerPermissionObjectService ownerPermissionObjectService = new AlleFenOwnerPermissionObjectService(new NHibernateDaoFactory());
            AlleFenOwnerPermissionObject ownerPermissionObject = new AlleFenOwnerPermissionObject();
            ownerPermissionObject.ObjectId = objectId;
            ownerPermissionObject.PermissionId = permissionId;
            ownerPermissionObject.ObjectType = objectType;
            ownerPermissionObject.OwnerId = ownerId;
            ownerPermissionObject.OwnerType = ownerType;
            AlleFenOwnerPermissionObject savedOwnerPermissionObject;
            // Granting saves or updates the row. Revoking loads the stored row with the same key
            // and deletes that one, so revoking a grant that does not exist does nothing.
            if (allowAccess)
            {
                ownerPermissionObjectService.SaveOrUpdate(ownerPermissionObject);
            }
            else
            {
                savedOwnerPermissionObject = ownerPermissionObjectService.GetById(ownerPermissionObject);
                if(!(savedOwnerPermissionObject == null)) ownerPermissionObjectService.Delete(savedOwnerPermissionObject);
            }
        }

        public bool IsUserInRole(string userId, string roleId, string portalId, string applicationId, string moduleId)
        {
            // Pure delegation, so it throws if UserService was left unset.
            return (UserService.IsUserInRole(userId, roleId, portalId, applicationId, moduleId));
        }

        public List<AlleFenPermission> GetListPermissionOnObject(string ownerId, string ownerType, string objectId, string objectType, string portalId, string applicationId, string moduleId)
        {
            // Needs DaoFactory, which the parameterless and the two-service constructors leave
            // null.
            AlleFen.Framework.Dao.Interface.IAlleFenPermissionDao permissionDao = DaoFactory.GetAlleFenPermissionDao();
            IList props = new System.Collections.ArrayList();
            IList values = new System.Collections.ArrayList();
            // Null scope arguments add no filter, which keeps props and values in step. With all
            // three null, every permission is listed.
            if (!(portalId == null))
            {
                props.Add("PortalId");
                values.Add(portalId);
            }
            if (!(applicationId == null))
            {
                props.Add("ApplicationId");
                values.Add(applicationId);
            }
            if (!(moduleId == null))
            {
                props.Add("ModuleId");
                values.Add(moduleId);
            }
            List<AlleFenPermission> permissions = permissionDao.List(-1, -1, props, values, null);
            // Runs one extra link lookup per permission. Example: of three permissions, if only
            // the second is linked to this owner and object, they come back with AllowAccess
            // false, true, false.
            for (int i = 0; i < permissions.Count; i++)
            {
                AlleFenPermission permission = permissions[i];
                if (IsOwnerHasPermissionOnObject(ownerId, ownerType, permission.PermissionId, objectId, objectType, portalId, applicationId, moduleId))
                {
                    permission.AllowAccess = true;
                }
                else
                    permission.AllowAccess = false;
                permissions[i] = permission;
            }
            return permissions;
        }

        private IDaoFactory _DaoFactory;

        /// <summary>
        /// Leaves all dependencies null; they must be set through the properties before use.
        /// </summary>
        public PermissionService()
        {
        }

        public PermissionService(IDaoFactory DaoFactory,IRoleService RoleService, IUserService UserService)
        {

            this.DaoFactory = DaoFactory;
            this.RoleService = RoleService;
            this.UserService = UserService;
        }

        public IDaoFactory DaoFactory
        {

            get { return _DaoFactory; }
            set { _DaoFactory = value; }

        }


        /// <summary>
        /// Leaves DaoFactory null, so GetListPermissionOnObject fails until it is set. The link
        /// checks never read it.
        /// </summary>
        public PermissionService(IRoleService RoleService, IUserService UserService)
        {
            this.RoleService = RoleService;
            this.UserService = UserService;
        }


        private IUserService _UserService;
        public IUserService UserService
        {
            get { return _UserService; }
            set { _UserService = value; }
        }

        private IRoleService _RoleService;

        public IRoleService RoleService
        {
            get { return _RoleService; }
            set { _RoleService = value; }
        }
    }
}
