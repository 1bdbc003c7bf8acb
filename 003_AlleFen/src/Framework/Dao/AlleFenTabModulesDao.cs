using System;
using AlleFen.Framework.Data;
using AlleFen.Framework;
using AlleFen.Framework.Dao.Interface;
using NHibernate;
using AlleFen.Helper;

namespace AlleFen.Framework.Dao
{
    /// <summary>
    /// Not sealed, unlike most DAOs here; picks up all CRUD from the base DAO for
    /// AlleFenTabModules.
    /// </summary>
    [Serializable()]
    public class AlleFenTabModulesDao : AlleFenAbstractNHibernateDao<AlleFenTabModules>, IAlleFenTabModulesDao
    {
    }
}
