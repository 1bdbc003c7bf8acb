/*
 * Binds the generic service to AlleFenResource, exposes its DAO under the specific interface and
 * adds a delete by integer id.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenResourceService : AlleFenAbstractService<AlleFenResource>, IAlleFenResourceService
    {

        public AlleFenResourceService(IDaoFactory IDaoFactory)
        {
            
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenResourceDao();

        }


        /// <summary>
        /// Same object as the inherited Dao, cast on each read. A DAO of another type assigned
        /// through Dao makes this getter throw InvalidCastException.
        /// </summary>
        public IAlleFenResourceDao  AlleFenResourceDao
        {
            get
            {
                return (IAlleFenResourceDao)Dao;
            }
            set
            {
                Dao = value;
            }

        }

        //IAlleFenResourceService Members

        public void Delete(int ArticleId)
        {
            // Goes through the typed DAO because the inherited Delete only takes an entity.
            AlleFenResourceDao.Delete(ArticleId);
        }
    }
}
