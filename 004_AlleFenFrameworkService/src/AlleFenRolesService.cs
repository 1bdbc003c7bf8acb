/*
 * Binds the generic service to AlleFenRoles. The constructor takes the roles DAO from the factory,
 * and inherited calls use it.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenRolesService : AlleFenAbstractService<AlleFenRoles>,IAlleFenRolesService

    {

        public AlleFenRolesService(IDaoFactory IDaoFactory)
        { 
	
	    this.IDaoFactory = IDaoFactory;
	    this.Dao = IDaoFactory.GetAlleFenRolesDao();

        }
    }
}
