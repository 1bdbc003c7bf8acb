/*
 * Gives the generic AlleFen service over AlleFenResourceCategory a type of its own and adds no
 * members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenResourceCategoryService : IAlleFenService<AlleFenResourceCategory>
    {
    }
}
