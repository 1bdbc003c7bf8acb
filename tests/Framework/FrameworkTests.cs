using System.Collections;
using AlleFen.Framework;
using AlleFen.Framework.Data;
using AlleFen.Framework.Entities;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using Xunit;

namespace Tests.Framework
{
    public class FrameworkTests
    {
        private readonly ServiceFactory factory = new ServiceFactory(new NHibernateDaoFactory());

        public FrameworkTests()
        {
            TestDatabase.Clean();
        }

        private AlleFenRoles AddRole(string id, string name)
        {
            factory.GetRoleService().AddRole(id, name, "P", "A", "M");
            return factory.GetAlleFenRolesService().GetById(id);
        }

        [Fact]
        public void RolesAreSavedListedByOperatorsAndDeleted()
        {
            IAlleFenRolesService roles = factory.GetAlleFenRolesService();
            AddRole("R1", "Administrators");
            AddRole("R2", "Editors");
            AddRole("R3", "Guests");

            Assert.Equal("Editors", roles.GetById("R2").RoleName);
            Assert.Equal(new[] { "R3", "R1" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { "<>" }, new Order("RoleName", false))));
            Assert.Equal(new[] { "R1", "R3" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { new[] { "R1", "R3" } }, new ArrayList { "in" }, new Order("RoleId", true))));
            Assert.Equal(new[] { "R2" }, Ids(roles.List(-1, -1, new ArrayList { "RoleName" }, new ArrayList { "Ed%" }, new ArrayList { "like" })));
            Assert.Equal(new[] { "R2", "R3" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { ">=" }, new Order("RoleId", true))));
            Assert.Equal(new[] { "R1" }, Ids(roles.List(-1, -1, new ArrayList { "RoleName" }, new ArrayList { "Administrators" }, new ArrayList { "=" })));
            Assert.Equal(3, roles.List(-1, -1, null, null).Count);

            NewSession();
            factory.GetRoleService().DeleteRole("R3", "P", "A", "M");
            Assert.Null(roles.GetById("R3"));
            Assert.Equal(2, roles.GetAll().Count);
        }

        [Fact]
        public void UserRoleLinksDecideMembershipAndPermissions()
        {
            AddRole("R1", "Administrators");
            factory.GetAlleFenUsersService().Save(new AlleFenUsers { UserId = "u1", UserName = "an", Password = "x" });
            factory.GetRoleService().AddUserRole("u1", "R1", "P", "A", "M");

            Assert.True(factory.GetUserService().IsUserInRole("u1", "R1", "P", "A", "M"));
            Assert.False(factory.GetUserService().IsUserInRole("u1", "R2", "P", "A", "M"));
            AlleFenUserRole link = Assert.Single(factory.GetAlleFenUserRoleService().GetAll());
            Assert.Equal("u1", link.UserId);
            Assert.Equal("R1", link.RoleId);
            Assert.Equal("an", Assert.Single(factory.GetUserService().GetListUserByRoleId("R1", null, null, null)).UserName);

            var permissions = factory.GetPermissionService();
            Assert.False(permissions.IsUserHasPermissionOnObject("u1", "VIEW", "T1", "Tab", "P", "A", "M"));
            permissions.SetPermission("R1", "Role", "VIEW", true, "T1", "Tab", "P", "A", "M");
            Assert.True(permissions.IsUserHasPermissionOnObject("u1", "VIEW", "T1", "Tab", "P", "A", "M"));
            permissions.SetPermission("R1", "Role", "VIEW", false, "T1", "Tab", "P", "A", "M");
            Assert.False(permissions.IsRoleHasPermissionOnObject("R1", "VIEW", "T1", "Tab", "P", "A", "M"));

            NewSession();
            factory.GetRoleService().DeleteUserRole("u1", "R1", "P", "A", "M");
            Assert.False(factory.GetUserService().IsUserInRole("u1", "R1", "P", "A", "M"));
        }

        [Fact]
        public void MarkAsDeletedShowsOnTabs()
        {
            AlleFenTabs tab = new AlleFenTabs();
            tab.MarkAsDeleted();
            Assert.True(tab.IsDeleted);
        }

        // The delete-by-key calls work on a session that does not hold the row already, as in a new
        // web request.
        private static void NewSession()
        {
            AlleFen.Helper.NHibernateHelper.GetCurrentSession().Clear();
        }

        private static string[] Ids(System.Collections.Generic.List<AlleFenRoles> roles)
        {
            return roles.ConvertAll(r => r.RoleId).ToArray();
        }
    }
}
