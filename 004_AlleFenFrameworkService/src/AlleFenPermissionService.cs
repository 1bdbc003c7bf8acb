/*
 * Binds the generic service to AlleFenPermission. The DAO is taken once from the factory in the
 * constructor and used by every inherited call.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
public class AlleFenPermissionService:AlleFenAbstractService<AlleFenPermission>,IAlleFenPermissionService

{

public AlleFenPermissionService(IDaoFactory IDaoFactory)
{ 
	
	this.IDaoFactory = IDaoFactory;
	this.Dao = IDaoFactory.GetAlleFenPermissionDao();

}
}
}
