/*
 * Binds the generic service to AlleFenModules. Dao is set from the factory's modules DAO at
 * construction, so inherited CRUD and paging calls reach it.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenModulesService : AlleFenAbstractService<AlleFenModules>, IAlleFenModulesService
    {

        public AlleFenModulesService(IDaoFactory IDaoFactory)
        {

            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenModulesDao();

        }
    }
}
