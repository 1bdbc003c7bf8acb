/*
 * Declares twelve accessors, one per data-access interface, covering permissions, roles, users,
 * modules, tabs and resources. A caller holding one factory can reach each DAO, and how each is
 * created is left to the implementing class.
 */
using AlleFen.Framework.Dao.Interface;

namespace AlleFen.Framework.Dao
{
    public interface IDaoFactory
    {
        IAlleFenOwnerPermissionObjectDao GetAlleFenOwnerPermissionObjectDao();
        IAlleFenPermissionDao GetAlleFenPermissionDao();
        IAlleFenPermissionObjectDao GetAlleFenPermissionObjectDao();
        IAlleFenRolesDao GetAlleFenRolesDao();
        IAlleFenUserRoleDao GetAlleFenUserRoleDao();
        IAlleFenUsersDao GetAlleFenUsersDao();
        IAlleFenDesktopModulesDao GetAlleFenDesktopModulesDao();
        IAlleFenModulesDao GetAlleFenModulesDao();
        IAlleFenTabModulesDao GetAlleFenTabModulesDao();
        IAlleFenTabsDao GetAlleFenTabsDao();
        IAlleFenResourceDao GetAlleFenResourceDao();
        IAlleFenResourceCategoryDao GetAlleFenResourceCategoryDao();
    }
}
