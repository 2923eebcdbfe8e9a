/*
 * Starts an ASP.NET application in its own application domain, rooted one folder above the
 * program's base directory, then renders the shop header there for a made-up request. Start must
 * run first, because AccountSummary is called through the proxy Start returns and builds a fresh
 * context, session, optional cart and optional user before the helper runs. Main feeds
 * command-line arguments through both steps.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.WebPages;

namespace ASP
{
    /// <summary>
    /// Does the web server's part, since Debian's xsp4 does not start under this Mono: hosts the shop as
    /// an ASP.NET application under /shop and renders its header for one request.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public static Host Start()
        {
            string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            // CreateApplicationHost returns a proxy into the new domain, which is why Host derives
            // from MarshalByRefObject.
            return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/shop", site);
        }

        public string AccountSummary(string userName, int cartItems)
        {
            var context = new HttpContext(new SimpleWorkerRequest("Default.cshtml", null, new StringWriter()));
            // WebSecurity reads HttpContext.Current, so it must point at this context before the
            // helper runs.
            HttpContext.Current = context;
            // A new session id on each call means no cart carries over from an earlier call.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                Guid.NewGuid().ToString(), new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            if (cartItems > 0)
            {
                var cart = new Cart();
                for (int i = 0; i < cartItems; i++)
                {
                    cart.Items.Add(i);
                }
                context.Session["cart"] = cart;
            }
            if (userName != null)
            {
                // With a null name no user is set on the context.
                context.User = new GenericPrincipal(new GenericIdentity(userName), new string[0]);
            }
            HelperPage.PageContext = new WebPageContext(new HttpContextWrapper(context), new Page(), null);
            return MembershipHelper.AccountSummary().ToHtmlString();
        }

        public static void Main(string[] args)
        {
            string userName = args.Length > 0 ? args[0] : null;
            // int.Parse throws on a non-numeric second argument.
            int cartItems = args.Length > 1 ? int.Parse(args[1]) : 0;
            Console.WriteLine(Start().AccountSummary(userName, cartItems));
        }

        private class Page : WebPage
        {
            public Page()
            {
                VirtualPath = "~/Default.cshtml";
            }

            public override void Execute()
            {
            }
        }
    }
}
