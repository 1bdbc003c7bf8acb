/*
 * Declares a factory contract with one parameterless getter for each service: permission, role and
 * user services, module and tab services, resource services, and three further permission, user
 * and role services. Whether a call returns a new or a shared instance is left to the implementing
 * class.
 */
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Service.Permission.Interface;
using AlleFen.Framework.Service.Roles.Interface;
using AlleFen.Framework.Service.Users.Interface;

namespace AlleFen.Framework.Service
{
    public interface IServiceFactory
    {
        IAlleFenOwnerPermissionObjectService GetAlleFenOwnerPermissionObjectService();
        IAlleFenPermissionService GetAlleFenPermissionService();
        IAlleFenPermissionObjectService GetAlleFenPermissionObjectService();
        IAlleFenRolesService GetAlleFenRolesService();
        IAlleFenUserRoleService GetAlleFenUserRoleService();
        IAlleFenUsersService GetAlleFenUsersService();

        /// <summary>
        /// The module and tab getters are grouped together, but the interface sets no order of
        /// calls or dependency among them.
        /// </summary>
        IAlleFenDesktopModulesService GetAlleFenDesktopModulesService();
        IAlleFenModulesService GetAlleFenModulesService();
        IAlleFenTabModulesService GetAlleFenTabModulesService();
        IAlleFenTabsService GetAlleFenTabsService();

        /// <summary>
        /// The resource and resource category services are paired, though nothing here ties one to
        /// the other.
        /// </summary>
        IAlleFenResourceService GetAlleFenResourceService();
        IAlleFenResourceCategoryService GetAlleFenResourceCategoryService();

        /// <summary>
        /// These three are separate members from the AlleFen-prefixed permission, user and role
        /// services; the interface itself defines no link between the two sets.
        /// </summary>
        IPermissionService GetPermissionService();
        IUserService GetUserService();
        IRoleService GetRoleService();
    }
}
