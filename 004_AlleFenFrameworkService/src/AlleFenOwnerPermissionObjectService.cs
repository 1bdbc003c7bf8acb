/*
 * Binds the generic service to AlleFenOwnerPermissionObject. The constructor keeps the factory and
 * fetches its owner-permission-object DAO, which all inherited calls use.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
public class AlleFenOwnerPermissionObjectService:AlleFenAbstractService<AlleFenOwnerPermissionObject>,IAlleFenOwnerPermissionObjectService

{

public AlleFenOwnerPermissionObjectService(IDaoFactory IDaoFactory)
{ 
	
	this.IDaoFactory = IDaoFactory;
	this.Dao = IDaoFactory.GetAlleFenOwnerPermissionObjectDao();

}
}
}
