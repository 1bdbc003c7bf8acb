/*
 * Adds to the generic DAO a lookup of users through their AlleFenUserRole links.
 */
using System;
using System.Collections.Generic;
using AlleFen.Framework.Data;
using AlleFen.Framework;
using AlleFen.Framework.Dao.Interface;

using NHibernate;
namespace AlleFen.Framework.Dao
{
    [Serializable()]
    public sealed class AlleFenUsersDao : AlleFenAbstractNHibernateDao<AlleFenUsers>, IAlleFenUsersDao
    {
        public List<AlleFenUsers> GetListUserByRoleId(string RoleId, string portalId, string applicationId, string moduleId)
        {
            ISession session = NHibernateSession;
            // HQL with RoleId bound as a parameter; the subquery reads the AlleFenUserRole links.
            string sql = "from AlleFenUsers a where a.UserId in (select b.UserId from AlleFenUserRole b where b.RoleId=:RoleId)";
            IQuery query = session.CreateQuery(sql);

            query.SetParameter("RoleId", RoleId);
            // Returns each user with at least one link to RoleId, or an empty list if none. The
            // result is converted with as, so it is null if NHibernate's list is not a
            // List<AlleFenUsers>.
            return query.List<AlleFenUsers>() as List<AlleFenUsers>;
        }
    }
}
