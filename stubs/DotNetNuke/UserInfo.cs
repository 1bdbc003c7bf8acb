// Stand-in for DotNetNuke's UserInfo (DotNetNuke.dll): only the member the AlleFen portal reads.
// PortalModuleBase.UserInfo never returns one, as there is no DotNetNuke portal here.
namespace DotNetNuke.Entities.Users
{
    public class UserInfo
    {
        private bool _IsSuperUser;

        public bool IsSuperUser
        {
            get { return _IsSuperUser; }
        }
    }
}
