/*
 * Ties the generic service base to AlleFenDesktopModules. The constructor stores the given factory
 * and takes the desktop-modules DAO from it, and every inherited call then runs on that DAO.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenDesktopModulesService : AlleFenAbstractService<AlleFenDesktopModules>, IAlleFenDesktopModulesService
    {

        public AlleFenDesktopModulesService(IDaoFactory IDaoFactory)
        {

            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenDesktopModulesDao();

        }
    }
}
