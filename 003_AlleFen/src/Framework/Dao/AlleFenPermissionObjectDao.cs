using System;
using AlleFen.Framework.Data;
using AlleFen.Framework;
using AlleFen.Framework.Dao.Interface;

namespace AlleFen.Framework.Dao
{
    /// <summary>
    /// Picks up all CRUD from the base DAO for AlleFenPermissionObject.
    /// </summary>
    [Serializable()]
    public sealed class AlleFenPermissionObjectDao : AlleFenAbstractNHibernateDao<AlleFenPermissionObject>, IAlleFenPermissionObjectDao
    {
    }
}
