/*
 * Binds the generic service to AlleFenPermissionObject by taking the matching DAO from the given
 * factory at construction. All inherited calls forward to it.
 */
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;


namespace AlleFen.Framework.Service
{
public class AlleFenPermissionObjectService:AlleFenAbstractService<AlleFenPermissionObject>,IAlleFenPermissionObjectService

{

public AlleFenPermissionObjectService(IDaoFactory IDaoFactory)
{ 
	
	this.IDaoFactory = IDaoFactory;
	this.Dao = IDaoFactory.GetAlleFenPermissionObjectDao();

}
}
}
