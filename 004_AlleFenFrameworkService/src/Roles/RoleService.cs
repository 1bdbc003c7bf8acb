/*
 * Manages roles and user–role link rows through DAOs taken from DaoFactory on every call. Adds and
 * deletes build a fresh entity from the arguments and pass it to SaveOrUpdate or Delete. The two
 * queries build equality filters as parallel property-name and value lists and hand them to the
 * DAO's List. The factory comes from the constructor and can be replaced through the property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Service.Roles.Interface;
    using AlleFen.Framework.Data;
using AlleFen.Framework.Dao.Interface;
using AlleFen.Framework.Service.Users.Interface;

namespace AlleFen.Framework.Service.Roles
{
    public class RoleService : IRoleService
    {
        public void AddRole(string roleId, string roleName, string portalId, string applicationId, string moduleId)
        {
            IAlleFenRolesDao roleDao = DaoFactory.GetAlleFenRolesDao();
            AlleFenRoles role = new AlleFenRoles();
            role.RoleId = roleId;
            role.RoleName = roleName;
            role.PortalId = portalId;
            role.ApplicationId = applicationId;
            role.ModuleId = moduleId;
            // Uses SaveOrUpdate rather than Save, so the DAO chooses between insert and update for
            // a role with this key.
            roleDao.SaveOrUpdate(role);

        }

        public void AddUserRole(string userId, string roleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            AlleFenUserRole userRole = new AlleFenUserRole();
            userRole.UserId = userId;
            userRole.RoleId = roleId;
            userRole.PortalId = portalId;
            userRole.ApplicationId = applicationId;
            userRole.ModuleId = moduleId;
            // Same pattern for the user–role link row, with every argument set on it.
            userRoleDao.SaveOrUpdate(userRole);
        }

        public void DeleteUserRole(string userId, string roleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            AlleFenUserRole userRole = new AlleFenUserRole();
            userRole.UserId = userId;
            userRole.RoleId = roleId;
            userRole.PortalId = portalId;
            userRole.ApplicationId = applicationId;
            userRole.ModuleId = moduleId;
            // Deletes a new entity built from the arguments rather than a loaded row. Which stored
            // row it matches is left to the DAO.
            userRoleDao.Delete(userRole);
        }

        public void DeleteRole(string roleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenRolesDao roleDao = DaoFactory.GetAlleFenRolesDao();
            AlleFenRoles role = new AlleFenRoles();
            role.RoleId = roleId;
            role.PortalId = portalId;
            role.ApplicationId = applicationId;
            role.ModuleId = moduleId;
            // RoleName is not set; only the key and scope values are given for the delete.
            roleDao.Delete(role);
        }

        public List<AlleFenUsers> GetListUserInRole(string roleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            IAlleFenUsersDao userDao = DaoFactory.GetAlleFenUsersDao();
            IList props = new System.Collections.ArrayList();
            IList values = new System.Collections.ArrayList();
            // All four filters are always added, null values included, unlike GetRoles, which
            // skips null arguments.
            props.Add("RoleId");
            values.Add(roleId);
            props.Add("PortalId");
            values.Add(portalId);
            props.Add("ApplicationId");
            values.Add(applicationId);
            props.Add("ModuleId");
            values.Add(moduleId);

            List<AlleFenUserRole> lstUserRole = userRoleDao.List(-1, -1, props, values, null);
            // No links, or a null result, gives an empty list, so this method never returns null.
            if (lstUserRole !=null && lstUserRole.Count >0)
            {
                List<AlleFenUsers> lstUser = new List<AlleFenUsers>(lstUserRole.Count);
                for (int i = 0; i < lstUserRole.Count; i++)
                {
                    AlleFenUserRole item = lstUserRole[i];
                    // Runs one GetById per link and adds the result unchecked. Example: links for
                    // u1 and u2 give two lookups and a two-element list in link order.
                    AlleFenUsers user = userDao.GetById(item.UserId);
                    lstUser.Add(user);
                }
                return lstUser;
            }

            return new List<AlleFenUsers>(0);
        }

        public List<AlleFenRoles> GetRoles(string portalId, string applicationId, string moduleId)
        {
            IAlleFenRolesDao roleDao = DaoFactory.GetAlleFenRolesDao();
            IList props = new System.Collections.ArrayList();
            IList values = new System.Collections.ArrayList();
            // Only non-null scope arguments become filters. With all three null, the list call has
            // no filters at all.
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
            
            return roleDao.List(-1, -1, props, values, null);
        }

        private IDaoFactory _DaoFactory;

        /// <summary>
        /// Stores the factory only, so a null one fails later, at the first method call.
        /// </summary>
        public RoleService(IDaoFactory DaoFactory)
        {

            this.DaoFactory = DaoFactory;
        }

        public IDaoFactory DaoFactory
        {

            get { return _DaoFactory; }
            set { _DaoFactory = value; }

        }
    }
}
