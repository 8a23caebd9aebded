/*
 * Configures the marketplace store web application on top of the shared base application: it
 * reports itself as a marketplace application, asks the base to skip loading the application
 * profile, and registers the URL routes for the store, shared, archive, alert, search, logging and
 * document controllers. Routes are matched in the order they are added, so the routes the base
 * class registers are tried before the ones defined here.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.SessionState;
using Vortal.CommonLibrary.MvcLib.Models;
using Vortal.CommonLibrary.MvcLib.STS;
using Vortal.CommonLibrary.MvcBase.Diagnostics;
using Vortal.CommonLibrary.MvcBase.UserContracts.Marketplace;
using System.Net.Sockets;

namespace AlneDex.VortalStore.Web
{
    public class MvcApplication : Vortal.CommonLibrary.MvcBase.AlneDexApplicationBase
    {
        /// <summary>
        /// Read by the base application; returning true marks this site as a marketplace
        /// application.
        /// </summary>
        protected override bool IsMarketplaceApplication
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returning true tells the base application not to load the application profile.
        /// </summary>
        protected override bool AvoidLoadingApplicationProfile
        {
            get { return true; }
        }

        protected override void RegisterRoutes(System.Web.Routing.RouteCollection routes) 
        {
            // The base routes are added first, so a URL they match never reaches the routes below;
            // the ignore rules let handler (.axd) requests and the upload applet files be served
            // without going through MVC.
            base.RegisterRoutes(routes);
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/UploadApplet.jar");
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/pbar-black.css");
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/UploadApplet.jnlp");

            //Kada se komuniciraju kontroleri iz razlicitih projekta
            string[] controllerNamespaces = { "AlneDex.VortalStore.Mvc.Store.Controllers", "Vortal.CommonLibrary.MvcBase.Archive.Controllers", "AlneDex.Mvc.Marketplace.Globalsearch.Controllers", "Vortal.CommonLibrary.MvcBase.Documents.Controllers" };

            //Default - Need this for HomeController!
            System.Web.Routing.Route r = routes.MapRoute("Home_Default", "", new { controller = "Home", action = "Index" }, controllerNamespaces);
            // An empty URL goes to Home/Index, and the area data token makes that controller's
            // views resolve inside the Store area.
            r.DataTokens["area"] = "Store";

            // custom shared
            r = routes.MapRoute(
                "Common1",
                "Common/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            // Because objectid is optional, this route matches three- or four-segment URLs such as
            // Common/Home/Default or Common/Home/Default/7.
            r.DataTokens["area"] = "Common";

            // custom shared
            r = routes.MapRoute(
                "Common2",
                "Common/{controller}/{action}/{objectid}/{args}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            // args has no default, so this route only takes five-segment URLs such as
            // Common/Home/Default/7/x, which the shorter route above cannot match.
            r.DataTokens["area"] = "Common";

            // Archive
            r = routes.MapRoute(
                "Archive1",
                "Archive/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            r.DataTokens["area"] = "Archive";


            // custom shared
            r = routes.MapRoute(
                "Store",
                "Store/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            // Store URLs from Store/Home/Default up to Store/Home/Default/7 land here.
            r.DataTokens["area"] = "Store";

            // custom shared
            r = routes.MapRoute(
                "Store2",
                "Store/{controller}/{action}/{objectid}/{args}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            // Like Common2, this catches only the five-segment Store URLs that carry an args
            // value.
            r.DataTokens["area"] = "Store";
            // custom shared
            r = routes.MapRoute(
                "PlatformAlerts1",
                "PlatformAlerts/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            r.DataTokens["area"] = "PlatformAlerts";

            // This route has no objectid segment, so a URL such as
            // GlobalSearch/GlobalSearch/Index/5 does not match it.
            r = routes.MapRoute(
                "GlobalSearch1",
                "GlobalSearch/{controller}/{action}",
                new { controller = "GlobalSearch", action = "Index"},
                controllerNamespaces
            );
            r.DataTokens["area"] = "GlobalSearch";
            // Diagnostics
            r = routes.MapRoute(
                "Logging1",
                "Logging/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                new string[] { "Vortal.CommonLibrary.MvcBase.Logging.Controllers" });
            // Logging controllers are looked up in their own diagnostics namespace instead of the
            // shared namespace list.
            r.DataTokens["area"] = "Logging";

            // Documents
            r = routes.MapRoute(
                "Documents1",
                "Documents/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                controllerNamespaces
            );
            // Documents routes keep the shared namespace list.
            r.DataTokens["area"] = "Documents";
        }
        protected override void OnApplicationSessionStart(Vortal.CommonLibrary.MvcLib.STS.UserContext p_userContext)
        {
           // No store-specific work is added at session start; the user context is passed
           // unchanged to the base handler.
           base.OnApplicationSessionStart(p_userContext);
        }
    }
}
