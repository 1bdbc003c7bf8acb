/*
 * Hands out service objects that all share the single IDaoFactory given to the constructor. Each
 * Get method builds a new instance on every call, so callers never share service state through
 * this factory. GetPermissionService also wires fresh RoleService and UserService instances into
 * the permission service, which its user and role checks need.
 */
using System;
using AlleFen.Framework.Service;

using AlleFen.Framework.Dao;
using AlleFen.Framework.Service.Permission.Interface;
using AlleFen.Framework.Service.Permission;
using AlleFen.Framework.Service.Users.Interface;
using AlleFen.Framework.Service.Users;
using AlleFen.Framework.Service.Roles.Interface;
using AlleFen.Framework.Service.Roles;
using AlleFen.Framework.Service.Interface;


namespace AlleFen.Framework.Service
{
    [Serializable]
    public class ServiceFactory : IServiceFactory
    {
        private IDaoFactory _IDaoFactory;

        //IAlleFenOwnerPermissionObjectService Members
        public IAlleFenOwnerPermissionObjectService GetAlleFenOwnerPermissionObjectService()
        {
            // The factory is passed at creation. Replacing it later through the protected property
            // affects only services created afterwards.
            return new AlleFenOwnerPermissionObjectService(IDaoFactory);
        }

        //IAlleFenPermissionService Members
        public IAlleFenPermissionService GetAlleFenPermissionService()
        {
            return new AlleFenPermissionService(IDaoFactory);
        }

        //IAlleFenPermissionObjectService Members
        public IAlleFenPermissionObjectService GetAlleFenPermissionObjectService()
        {
            return new AlleFenPermissionObjectService(IDaoFactory);
        }



        //IAlleFenRolesService Members
        public IAlleFenRolesService GetAlleFenRolesService()
        {
            return new AlleFenRolesService(IDaoFactory);
        }


        //IAlleFenUserRoleService Members
        public IAlleFenUserRoleService GetAlleFenUserRoleService()
        {
            return new AlleFenUserRoleService(IDaoFactory);
        }


        //IAlleFenUsersService Members
        public IAlleFenUsersService GetAlleFenUsersService()
        {
            return new AlleFenUsersService(IDaoFactory);
        }

        //IAlleFenDesktopModulesService Members
        public IAlleFenDesktopModulesService GetAlleFenDesktopModulesService()
        {
            return new AlleFenDesktopModulesService(IDaoFactory);
        }
        //IAlleFenModulesService Members
        public IAlleFenModulesService GetAlleFenModulesService()
        {
            return new AlleFenModulesService(IDaoFactory);
        }


        //IAlleFenTabModulesService Members
        public IAlleFenTabModulesService GetAlleFenTabModulesService()
        {
            return new AlleFenTabModulesService(IDaoFactory);
        }



        //IAlleFenTabsService Members
        public IAlleFenTabsService GetAlleFenTabsService()
        {
            return new AlleFenTabsService(IDaoFactory);
        }


        //IAlleFenResourceService Members
        public IAlleFenResourceService GetAlleFenResourceService()
        {
            return new AlleFenResourceService(IDaoFactory);
        }

        //IAlleFenResourceCategoryService Members
        public IAlleFenResourceCategoryService GetAlleFenResourceCategoryService()
        {
            return new AlleFenResourceCategoryService(IDaoFactory);
        }


        //IPermissionService Members
        public IPermissionService GetPermissionService()
        {

            // The permission service, its RoleService and its UserService all get this factory.
            // The link checks inside PermissionService still create their own
            // NHibernateDaoFactory.
            return new PermissionService(IDaoFactory,

                                        //RoleService
                                        new RoleService(IDaoFactory),

                                        //UserService
                                        new UserService(IDaoFactory)

                                        );

        }

        //IUserService Members
        public IUserService GetUserService()
        {
            // Returns a new UserService on every call, separate from the one wired into
            // GetPermissionService.
            return new UserService(IDaoFactory);
        }

        //IRoleService Members
        public IRoleService GetRoleService()
        {
            return new RoleService(IDaoFactory);
        }

        /// <summary>
        /// Protected, so subclasses can swap the factory; services already handed out keep the one
        /// they were built with.
        /// </summary>
        protected IDaoFactory IDaoFactory
        {
            get { return _IDaoFactory; }
            set { _IDaoFactory = value; }
        }
        /// <summary>
        /// A null factory is stored as is. The generic entity services then throw in their
        /// constructors when asking it for a DAO, while PermissionService, RoleService and
        /// UserService fail only on first use.
        /// </summary>
        public ServiceFactory(IDaoFactory IDaoFactory)
        {
            
            this.IDaoFactory = IDaoFactory;
        }
    }
}
