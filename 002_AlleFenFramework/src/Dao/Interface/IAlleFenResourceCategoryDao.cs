/*
 * Data access for AlleFenResourceCategory; adds nothing to IAlleFenDao's members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenResourceCategoryDao : IAlleFenDao<AlleFenResourceCategory>
    {
    }
}
