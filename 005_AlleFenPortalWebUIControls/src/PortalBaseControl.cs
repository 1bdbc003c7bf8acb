/*
 * Common base for the portal controls: it holds a service factory, replaceable through Factory,
 * and decides whether the current user is a portal administrator.
 */
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework.Entities;
using AlleFen.Framework;
using AlleFen.Framework.Service;
using AlleFen.Framework.Data;
using AlleFen.Framework.Dao;

namespace AlleFen.Portal.Web.UI.Controls
{
    public class PortalBaseControl : AlleFenBaseControl
    {
        public const string UserNameKey = "Members";

        #region Fields

        private IServiceFactory _Factory = new ServiceFactory(new NHibernateDaoFactory());

        #endregion

        #region Properties

        public IServiceFactory Factory
        {
            get
            {
                return _Factory;
            }
            set
            {
                _Factory = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns UserInfo.IsSuperUser when UserInfo is set and false when it is null. Only if
        /// reading UserInfo throws does it fall back to an Administrators role check for the UserId
        /// session value, which must then be a string.
        /// </summary>
        public bool IsPortalAdmin()
        {
            try
            {
                if (UserInfo != null)
                {
                    return UserInfo.IsSuperUser;
                }
            }
            catch
            {
                if (this.Session["UserId"] != null)
                {
                    return Factory.GetUserService().IsUserInRole((string)this.Session["UserId"],"Administrators",AlleFenPortalId,AlleFenApplicationId,AlleFenModuleId);
                }
            }

            return false;
        }
        #endregion
    }
}
