/*
 * Extends the resource service with a delete by integer article id.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenResourceService : IAlleFenService<AlleFenResource>
    {
        void Delete(int ArticleId);
    }
}
