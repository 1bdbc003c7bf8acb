/*
 * Service for AlleFenDesktopModules; adds nothing to IAlleFenService's members.
 */
using AlleFen.Framework.Data;

namespace AlleFen.Framework.Service.Interface
{
    public interface IAlleFenDesktopModulesService : IAlleFenService<AlleFenDesktopModules>
    {
    }
}
