/*
 * Data access for AlleFenModules; adds nothing to IAlleFenDao's members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Dao.Interface
{
    public interface IAlleFenModulesDao : IAlleFenDao<AlleFenModules>
    {
    }
}
