/*
 * Binds the generic service to AlleFenUsers. The constructor fetches the users DAO from the
 * factory, so a null factory fails right there.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
    public class AlleFenUsersService : AlleFenAbstractService<AlleFenUsers>, IAlleFenUsersService
    {

        public AlleFenUsersService(IDaoFactory IDaoFactory)
        {

            this.IDaoFactory = IDaoFactory;
            this.Dao = IDaoFactory.GetAlleFenUsersDao();

        }
    }
}
