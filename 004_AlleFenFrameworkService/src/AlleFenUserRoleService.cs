/*
 * Binds the generic service to AlleFenUserRole. The constructor takes the user-role DAO from the
 * given factory, and all inherited operations use it.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenUserRoleService : AlleFenAbstractService<AlleFenUserRole>, IAlleFenUserRoleService
    {

        public AlleFenUserRoleService(IDaoFactory IDaoFactory)
        {

            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenUserRoleDao();

        }
    }
}
