// Stand-in for the maker's Vortal.CommonLibrary, which is not available: only what MvcApplication uses.
// The two flags switch parts of that library (marketplace users, the application profile) that this stand-in does not have.
using System.Web;
using System.Web.Routing;
using Vortal.CommonLibrary.MvcLib.STS;

namespace Vortal.CommonLibrary.MvcLib.Models { }
namespace Vortal.CommonLibrary.MvcBase.Diagnostics { }
namespace Vortal.CommonLibrary.MvcBase.UserContracts.Marketplace { }

namespace Vortal.CommonLibrary.MvcBase
{
    public abstract class AlneDexApplicationBase : HttpApplication
    {
        protected virtual bool IsMarketplaceApplication
        {
            get { return false; }
        }

        protected virtual bool AvoidLoadingApplicationProfile
        {
            get { return false; }
        }

        protected virtual void RegisterRoutes(RouteCollection routes)
        {
        }

        protected virtual void OnApplicationSessionStart(UserContext p_userContext)
        {
            HttpContext.Current.Session["UserContext"] = p_userContext;
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }

        protected void Session_Start()
        {
            OnApplicationSessionStart(new UserContext());
        }
    }
}
