/*
 * Adds to the generic DAO a delete of every AlleFenResource with a given ArticleId, run in its own
 * transaction.
 */
using System;
using AlleFen.Framework.Data;
using AlleFen.Framework;
using AlleFen.Framework.Dao.Interface;
using NHibernate;
using AlleFen.Helper;
using NHibernate.SqlCommand;

namespace AlleFen.Framework.Dao
{
    [Serializable()]
    public sealed class AlleFenResourceDao : AlleFenAbstractNHibernateDao<AlleFenResource>, IAlleFenResourceDao
    {
        public void Delete(int ArticleId)
        {
            ISession session = NHibernateSession;
            ITransaction transaction = session.BeginTransaction();
            // HQL with ArticleId bound as an Int32; NHibernate loads each match and deletes it.
            session.Delete("select A from AlleFenResource A where A.ArticleId = :ArticleId", ArticleId, NHibernate.NHibernateUtil.Int32);
            transaction.Commit();
        }
    }
}
