/*
 * Hands out each entity's DAO behind its interface, so callers depend on IDaoFactory and the DAO
 * interfaces rather than on the NHibernate classes. Each getter builds a new DAO on every call and
 * caches nothing. The DAOs look up the current session on every operation, so instances from
 * separate calls still work on the same session within one request or thread. Getters can be
 * called in any order.
 */
using System;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;

namespace AlleFen.Framework
{
    [Serializable()]
    public class NHibernateDaoFactory : IDaoFactory
    {
        #region IDAOFactory Members

        public IAlleFenOwnerPermissionObjectDao GetAlleFenOwnerPermissionObjectDao()
        {
            return new AlleFenOwnerPermissionObjectDao();
        }

        public IAlleFenPermissionDao GetAlleFenPermissionDao()
        {
            return new AlleFenPermissionDao();
        }

        public IAlleFenPermissionObjectDao GetAlleFenPermissionObjectDao()
        {
            return new AlleFenPermissionObjectDao();
        }

        public IAlleFenRolesDao GetAlleFenRolesDao()
        {
            return new AlleFenRolesDao();
        }

        public IAlleFenUserRoleDao GetAlleFenUserRoleDao()
        {
            return new AlleFenUserRoleDao();
        }

        public IAlleFenUsersDao GetAlleFenUsersDao()
        {
            return new AlleFenUsersDao();
        }

        public IAlleFenDesktopModulesDao GetAlleFenDesktopModulesDao()
        {
            return new AlleFenDesktopModulesDao();
        }

        public IAlleFenModulesDao GetAlleFenModulesDao()
        {
            return new AlleFenModulesDao();
        }

        public IAlleFenTabModulesDao GetAlleFenTabModulesDao()
        {
            return new AlleFenTabModulesDao();
        }

        public IAlleFenTabsDao GetAlleFenTabsDao()
        {
            return new AlleFenTabsDao();
        }

        public IAlleFenResourceDao GetAlleFenResourceDao()
        {
            return new AlleFenResourceDao();
        }
        public IAlleFenResourceCategoryDao GetAlleFenResourceCategoryDao()
        {
            return new AlleFenResourceCategoryDao();
        }
        #endregion
    }
}
