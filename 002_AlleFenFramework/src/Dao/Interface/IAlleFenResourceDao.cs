/*
 * Adds to the generic resource DAO a delete taking an integer article id.
 */
using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenResourceDao : IAlleFenDao<AlleFenResource>
    {
         void Delete(int ArticleId);
    }
}
