/*
 * Checks that the web application's route table maps app-relative paths to an area, a controller,
 * an action, the optional objectid and args values and the expected controller namespaces; that
 * certain resource paths stop routing; that unknown paths match nothing; and that starting a
 * session stores a UserContext. The routes are built once by starting a subclass of
 * MvcApplication, and each path is resolved through a minimal fake HTTP context that exposes only
 * the request path.
 */
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using AlneDex.VortalStore.Web;
using Vortal.CommonLibrary.MvcLib.STS;
using Xunit;

namespace VortalStoreMvc.Tests
{
    public class MvcApplicationTests
    {
        /// <summary>
        /// Order matters here: the test joins the route's Namespaces token with commas and compares
        /// it with this exact string.
        /// </summary>
        const string Shared = "AlneDex.VortalStore.Mvc.Store.Controllers,Vortal.CommonLibrary.MvcBase.Archive.Controllers,AlneDex.Mvc.Marketplace.Globalsearch.Controllers,Vortal.CommonLibrary.MvcBase.Documents.Controllers";

        class App : MvcApplication
        {
            /// <summary>
            /// Initialised once, so every test reads the routes from a single Application_Start
            /// into the process-wide RouteTable.
            /// </summary>
            internal static readonly RouteCollection Routes = Start();
            /// <summary>
            /// Application_Start registers into the global RouteTable rather than returning a
            /// collection, so that table is read back afterwards.
            /// </summary>
            static RouteCollection Start() { new App().Application_Start(); return RouteTable.Routes; }
            internal void StartSession() { Session_Start(); }
        }

        class Request : HttpRequestBase
        {
            internal string RelativePath;
            /// <summary>
            /// Route matching reads this path and appends PathInfo; returning an empty PathInfo
            /// makes the relative path the whole input.
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath { get { return RelativePath; } }
            public override string PathInfo { get { return ""; } }
        }

        class Context : HttpContextBase
        {
            internal Request Req = new Request();
            public override HttpRequestBase Request { get { return Req; } }
        }

        static RouteData Resolve(string path)
        {
            Context context = new Context();
            context.Req.RelativePath = path;
            // Gives null when no route matches, which UnknownPathHasNoRoute relies on.
            return App.Routes.GetRouteData(context);
        }

        // expected: area, controller, action, objectid and args
        [Theory]
        [InlineData("~/", "Store Home Index", Shared)]
        [InlineData("~/Common/Menu/Show/7", "Common Menu Show 7", Shared)]
        [InlineData("~/Common/Menu/Show/7/x", "Common Menu Show 7 x", Shared)]
        [InlineData("~/Archive/Box/Open/3", "Archive Box Open 3", Shared)]
        [InlineData("~/Store/Item/List/5", "Store Item List 5", Shared)]
        [InlineData("~/Store/Item/List/5/2", "Store Item List 5 2", Shared)]
        [InlineData("~/PlatformAlerts/Alert/Read/9", "PlatformAlerts Alert Read 9", Shared)]
        [InlineData("~/GlobalSearch/GlobalSearch", "GlobalSearch GlobalSearch Index", Shared)]
        [InlineData("~/Logging/Log/View/1", "Logging Log View 1", "Vortal.CommonLibrary.MvcBase.Logging.Controllers")]
        [InlineData("~/Documents/File/Get/4", "Documents File Get 4", Shared)]
        public void RoutesGiveAreaAndValues(string path, string expected, string namespaces)
        {
            RouteData data = Resolve(path);
            RouteValueDictionary v = data.Values;
            // Missing optional values join as empty strings, so "~/" gives "Store Home Index"
            // followed by two spaces, and Trim removes them.
            Assert.Equal(expected, string.Join(" ", data.DataTokens["area"], v["controller"], v["action"], v["objectid"], v["args"]).Trim());
            Assert.Equal(namespaces, string.Join(",", (string[])data.DataTokens["Namespaces"]));
        }

        [Theory]
        [InlineData("~/WebResource.axd/x")]
        [InlineData("~/Areas/Documents/Views/DocumentUpload/UploadApplet.jar")]
        [InlineData("~/Areas/Documents/Views/DocumentUpload/UploadApplet.jnlp")]
        [InlineData("~/Areas/Documents/Views/DocumentUpload/pbar-black.css")]
        public void IgnoredResourcesStopRouting(string path)
        {
            // An ignore route still matches; it reports a match whose handler is a
            // StopRoutingHandler.
            Assert.IsType<StopRoutingHandler>(Resolve(path).RouteHandler);
        }

        [Fact]
        public void UnknownPathHasNoRoute()
        {
            Assert.Null(Resolve("~/Nothing/Here"));
        }

        [Fact]
        public void NewSessionKeepsUserContext()
        {
            // Session_Start writes to HttpContext.Current.Session, so a bare context and an
            // in-process session container must be attached first.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(), null, 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            new App().StartSession();
            Assert.IsType<UserContext>(HttpContext.Current.Session["UserContext"]);
        }
    }
}
