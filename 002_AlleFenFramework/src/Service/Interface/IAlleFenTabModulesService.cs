/*
 * Gives the generic AlleFen service over AlleFenTabModules a type of its own and adds no members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenTabModulesService : IAlleFenService<AlleFenTabModules>
    {
    }
}
