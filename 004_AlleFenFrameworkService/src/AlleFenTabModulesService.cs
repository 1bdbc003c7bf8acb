/*
 * Binds the generic service to AlleFenTabModules. It stores the factory and takes its tab-modules
 * DAO at construction, so inherited calls forward to it.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenTabModulesService : AlleFenAbstractService<AlleFenTabModules>, IAlleFenTabModulesService
    {

        public AlleFenTabModulesService(IDaoFactory IDaoFactory)
        {
            
            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenTabModulesDao();

        }
    }
}
