/*
 * Binds the generic service to AlleFenResourceCategory with the DAO from the factory, and exposes
 * that same DAO under its specific interface.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenResourceCategoryService : AlleFenAbstractService<AlleFenResourceCategory>, IAlleFenResourceCategoryService
    {

        public AlleFenResourceCategoryService(IDaoFactory IDaoFactory)
        {

            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenResourceCategoryDao();

        }


        /// <summary>
        /// Reads and writes the inherited Dao. The getter casts on every read, so a Dao that is not
        /// an IAlleFenResourceCategoryDao makes it throw InvalidCastException.
        /// </summary>
        public IAlleFenResourceCategoryDao AlleFenResourceCategoryDao
        {
            get
            {
                return (IAlleFenResourceCategoryDao)Dao;
            }
            set
            {
                Dao = value;
            }

        }
    }
}
