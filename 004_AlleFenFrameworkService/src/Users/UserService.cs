/*
 * Answers user–role questions through DAOs taken from DaoFactory on each call. Membership is a
 * single GetById with a key entity built from all five values. The role lists read user–role link
 * rows filtered by the non-null arguments, then load each linked role by id. GetListRoleByUserName
 * first finds matching users and reuses the same filter lists for the link query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Users.Interface;
using AlleFen.Framework.Dao.Interface;
using AlleFen.Framework.Service.Roles.Interface;

namespace AlleFen.Framework.Service.Users
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Stores the factory only; nothing is fetched until a method runs.
        /// </summary>
        public UserService(IDaoFactory DaoFactory)
        {
            
            this.DaoFactory = DaoFactory;
        }

        public bool IsUserInRole(string userId, string roleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            AlleFenUserRole userRole = new AlleFenUserRole();
            userRole.ApplicationId = applicationId;
            userRole.ModuleId = moduleId;
            userRole.PortalId = portalId;
            userRole.UserId = userId;
            userRole.RoleId = roleId;
           // A non-null result for the key entity built from all five values counts as membership.
           // Unlike in the list methods, null values are not skipped.
           return !(userRoleDao.GetById(userRole) == null);                 
        }

        public List<AlleFenRoles> GetListRoleByUserId(string userId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            IAlleFenRolesDao rolesDao = DaoFactory.GetAlleFenRolesDao();
            IList props = new System.Collections.ArrayList();
            IList values = new System.Collections.ArrayList();
            // Each null argument drops its filter, so with userId null, the links of every user in
            // the scope are read.
            if (!(userId == null))
            {
                props.Add("UserId");
                values.Add(userId);
            }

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
            List<AlleFenUserRole> lstUserRole = userRoleDao.List(-1, -1, props, values, null);
            // The DAO result is used without a null check. Each link costs one role lookup, and
            // repeats are kept: a user linked to role R in two modules, queried with moduleId
            // null, gets R twice.
            List<AlleFenRoles> roles = new List<AlleFenRoles>(lstUserRole.Count);
            for (int i = 0; i < lstUserRole.Count;i++ )
                roles.Add(rolesDao.GetById(lstUserRole[i].RoleId));
            return roles;
        }

        public List<AlleFenRoles> GetListRoleByUserName(string UserName, string portalId, string applicationId, string moduleId)
        {
            
            AlleFen.Framework.Dao.Interface.IAlleFenUsersDao usersDao = DaoFactory.GetAlleFenUsersDao();
            AlleFen.Framework.Dao.Interface.IAlleFenUserRoleDao userRoleDao = DaoFactory.GetAlleFenUserRoleDao();
            AlleFen.Framework.Dao.Interface.IAlleFenRolesDao rolesDao = DaoFactory.GetAlleFenRolesDao();
            IList props = new System.Collections.ArrayList();
            IList values = new System.Collections.ArrayList();
            if (!(UserName == null))
            {
                // Users are matched on name and the same scope properties, since these filter
                // lists are shared with the link query below.
                props.Add("UserName");
                values.Add(UserName);
            }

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
            System.Collections.Generic.List<AlleFenUsers> listUser = usersDao.List(-1, -1, props, values, null);
            // Stays null when no user matches, whereas GetListRoleByUserId returns an empty list.
            List<AlleFenRoles> roles = null;
            if (listUser != null && listUser.Count > 0)
            {
                // Reuses the user filter for the link query by replacing entry 0 with the user id;
                // without a user name there is no such entry, so one is put first. The scope
                // filters that follow stay as they were.
                if (UserName == null) { props.Insert(0, "UserId"); values.Insert(0, null); }
                // Example: UserName "x" and portal "p" give props [UserName, PortalId] and values
                // ["x", "p"]. Afterwards props are [UserId, PortalId] and values are [first user's
                // id, "p"]. Only the first matching user's roles are returned.
                props[0] = "UserId";
                values[0] = listUser[0].UserId;
                List<AlleFenUserRole> lstUserRole = userRoleDao.List(-1, -1, props, values, null);
                roles = new List<AlleFenRoles>(lstUserRole.Count);
                for (int i = 0; i < lstUserRole.Count; i++)
                    roles.Add(rolesDao.GetById(lstUserRole[i].RoleId));
            }
            
            return roles;
        }

        public List<AlleFenUsers> GetListUserByRoleId(string RoleId, string portalId, string applicationId, string moduleId)
        {
            IAlleFenUsersDao userDao = DaoFactory.GetAlleFenUsersDao();
            // Leaves the whole lookup to the users DAO, unlike RoleService.GetListUserInRole,
            // which walks the link rows itself.
            return userDao.GetListUserByRoleId(RoleId,portalId,applicationId,moduleId);
        }

        private IDaoFactory _DaoFactory;

        public IDaoFactory DaoFactory
        {

            get { return _DaoFactory; }
            set { _DaoFactory = value; }

        }
    }
}
