using System;
using AlleFen.Framework.Data;
using AlleFen.Framework;
using AlleFen.Framework.Dao.Interface;
using NHibernate;
using AlleFen.Helper;

namespace AlleFen.Framework.Dao
{
    /// <summary>
    /// Picks up all CRUD from the base DAO for AlleFenTabs.
    /// </summary>
    [Serializable]    
    public class AlleFenTabsDao : AlleFenAbstractNHibernateDao<AlleFenTabs>, IAlleFenTabsDao
    {        
    }
}
