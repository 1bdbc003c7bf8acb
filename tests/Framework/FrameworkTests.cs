/*
 * Checks the AlleFen security layer end to end, using the NHibernate-backed service factory for
 * roles, users, user–role links and permissions. It also covers the operator strings that the
 * generic List and GetCount accept, key-based entity equality and the per-thread session helper.
 * Each test empties the database first. Writes go through the Role, User and Permission services,
 * while reads come from the generic entity services, so both paths must see the same rows. Before
 * a delete, the current session is cleared.
 */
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

        /// <summary>
        /// Creates the role through the role service and reads it back by id from the entity
        /// service, so callers get the stored row. "P", "A" and "M" are the same trailing arguments
        /// that every role, user and permission call in this file passes.
        /// </summary>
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
            // R2 is excluded and the rest are sorted descending by RoleName: Guests, then
            // Administrators.
            Assert.Equal(new[] { "R3", "R1" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { "<>" }, new Order("RoleName", false))));
            // For "in" the value is an array. An empty array matches nothing, as the count check
            // below shows.
            Assert.Equal(new[] { "R1", "R3" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { new[] { "R1", "R3" } }, new ArrayList { "in" }, new Order("RoleId", true))));
            Assert.Equal(new[] { "R2" }, Ids(roles.List(-1, -1, new ArrayList { "RoleName" }, new ArrayList { "Ed%" }, new ArrayList { "like" })));
            // The ids are compared as strings: R2 and R3 qualify and R1 does not.
            Assert.Equal(new[] { "R2", "R3" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { ">=" }, new Order("RoleId", true))));
            Assert.Equal(new[] { "R1" }, Ids(roles.List(-1, -1, new ArrayList { "RoleName" }, new ArrayList { "Administrators" }, new ArrayList { "=" })));
            // Null field and value lists apply no filter and return all three roles.
            Assert.Equal(3, roles.List(-1, -1, null, null).Count);
            // "!=" gives the same result as "<>", for both List and GetCount.
            Assert.Equal(new[] { "R1", "R3" }, Ids(roles.List(-1, -1, new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { "!=" }, new Order("RoleId", true))));
            Assert.Equal(2, roles.GetCount(new ArrayList { "RoleId" }, new ArrayList { "R2" }, new ArrayList { "!=" }));
            Assert.Equal(2, roles.GetCount(new ArrayList { "RoleId" }, new ArrayList { new[] { "R1", "R3" } }, new ArrayList { "in" }));
            Assert.Equal(0, roles.GetCount(new ArrayList { "RoleId" }, new ArrayList { new string[0] }, new ArrayList { "in" }));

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
            // R2 was never created, so the check is false rather than an error.
            Assert.False(factory.GetUserService().IsUserInRole("u1", "R2", "P", "A", "M"));
            AlleFenUserRole link = Assert.Single(factory.GetAlleFenUserRoleService().GetAll());
            Assert.Equal("u1", link.UserId);
            Assert.Equal("R1", link.RoleId);
            Assert.Equal("an", Assert.Single(factory.GetUserService().GetListUserByRoleId("R1", null, null, null)).UserName);
            Assert.Equal("R1", Assert.Single(factory.GetUserService().GetListRoleByUserName("an", null, null, null)).RoleId);
            // A null user name applies no filter, so the only link in the database comes back.
            Assert.Equal("R1", Assert.Single(factory.GetUserService().GetListRoleByUserName(null, null, null, null)).RoleId);

            var permissions = factory.GetPermissionService();
            Assert.False(permissions.IsUserHasPermissionOnObject("u1", "VIEW", "T1", "Tab", "P", "A", "M"));
            // Granting VIEW on T1 to the role gives it to u1 through the link. Setting it back to
            // false removes it again.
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

        [Fact]
        public void KeyedEntitiesAreEqualOnlyWithTheSameKey()
        {
            Assert.Equal(new AlleFenRoles { RoleId = "R1" }, new AlleFenRoles { RoleId = "R1" });
            Assert.NotEqual(new AlleFenRoles { RoleId = "R1" }, new AlleFenRoles { RoleId = "R2" });
            // Composite keys compare on every part, so sharing UserId alone does not make two
            // links equal.
            Assert.NotEqual(new AlleFenUserRole { UserId = "u1", RoleId = "R1" }, new AlleFenUserRole { UserId = "u1", RoleId = "R2" });
            Assert.NotEqual(new AlleFenPermission { PermissionId = "VIEW" }, new AlleFenPermission { PermissionId = "EDIT" });
            Assert.NotEqual(new AlleFenPermissionObject { PermissionId = "VIEW", ObjectId = "T1" }, new AlleFenPermissionObject { PermissionId = "VIEW", ObjectId = "T2" });
            Assert.NotEqual(new AlleFenOwnerPermissionObject { OwnerId = "R1" }, new AlleFenOwnerPermissionObject { OwnerId = "R2" });
            // Adding a fresh user with no key set to a HashSet must succeed, so hashing such an
            // entity does not throw.
            Assert.Single(new System.Collections.Generic.HashSet<AlleFenUsers> { new AlleFenUsers() });

            // The setter refuses a 129-character password with ArgumentOutOfRangeException, and
            // the message must not echo the rejected text.
            var tooLong = Assert.Throws<System.ArgumentOutOfRangeException>(() => new AlleFenUsers { Password = new string('s', 129) });
            Assert.DoesNotContain("sss", tooLong.Message);
        }

        [Fact]
        public void EachThreadHasItsOwnSessionAndAClosedOneIsReplaced()
        {
            NHibernate.ISession other = null;
            // The other thread takes its own session and closes it before the main thread asks for
            // one, so the two sessions must be different objects.
            var thread = new System.Threading.Thread(() => { other = AlleFen.Helper.NHibernateHelper.GetCurrentSession(); AlleFen.Helper.NHibernateHelper.CloseSession(); });
            thread.Start();
            thread.Join();
            Assert.NotSame(AlleFen.Helper.NHibernateHelper.GetCurrentSession(), other);

            // After the main thread's session is closed, the test expects the next service calls
            // to work on a replacement session.
            AlleFen.Helper.NHibernateHelper.CloseSession();
            AddRole("R1", "Administrators");
            Assert.Single(factory.GetAlleFenRolesService().GetAll());
        }

        // The delete-by-key calls work on a session that does not hold the row already, as in a new
        // web request.
        private static void NewSession()
        {
            AlleFen.Helper.NHibernateHelper.GetCurrentSession().Clear();
        }

        /// <summary>
        /// Keeps the service's order, so the assertions check sorting as well as membership.
        /// </summary>
        private static string[] Ids(System.Collections.Generic.List<AlleFenRoles> roles)
        {
            return roles.ConvertAll(r => r.RoleId).ToArray();
        }
    }
}
