/*
 * Renders an account summary as an HTML div of links, chosen by whether the current user is signed
 * in. Signed-in users get a welcome link to the change-password page showing their user name, a
 * cart link with the number of items in the session cart, and a logout link. Anonymous visitors
 * get login and register links. The markup is written only when the returned HelperResult is
 * rendered, so session and sign-in state are read at that moment.
 */
using System;
using System.Web;
using System.Web.Helpers;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using WebMatrix.WebData;


namespace ASP
{
    public class MembershipHelper : System.Web.WebPages.HelperPage
    {
        /// <summary>
        /// Gives the HttpApplication of the current request's Context.
        /// </summary>
        protected static System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }
        public static global::System.Web.WebPages.HelperResult AccountSummary()
        {
            // The lambda runs each time the result is written, not when AccountSummary is called.
            return new global::System.Web.WebPages.HelperResult(__razor_helper_writer => {
            WriteLiteralTo(__razor_helper_writer, "    <div");
            WriteLiteralTo(__razor_helper_writer, " id=\"accountSummary\"");
            WriteLiteralTo(__razor_helper_writer, ">\r\n");

                
        // The count stays 0 when the session has no cart; a cart holding 3 items shows as "Cart -
        // 3 item(s)". The cast throws InvalidCastException if the session value is not a Cart.
        int cartNums = 0;
        if (Session["cart"] != null)
        {
            cartNums = ((Cart)Session["cart"]).Items.Count;
        }

            // Only this check picks which set of links is written.
            if (WebSecurity.IsAuthenticated)
            {
            WriteLiteralTo(__razor_helper_writer, "                    <p>\r\n                    <a");
            WriteAttributeTo(__razor_helper_writer, "href", System.Tuple.Create(" href=\"", 306), System.Tuple.Create("\"", 338),
            System.Tuple.Create(System.Tuple.Create("", 313), System.Tuple.Create<object, int>(Href("~/ChangePassword"), 313), false)
            );
            WriteLiteralTo(__razor_helper_writer, ">Welcome to ");
            // WriteTo HTML-encodes the user name before it reaches the page.
            WriteTo(__razor_helper_writer, WebSecurity.CurrentUserName);
            WriteLiteralTo(__razor_helper_writer, "</a>\r\n                     <a");
            WriteAttributeTo(__razor_helper_writer, "href", System.Tuple.Create(" href=\"", 408), System.Tuple.Create("\"", 430),
            System.Tuple.Create(System.Tuple.Create("", 415), System.Tuple.Create<object, int>(Href("~/Cart"), 415), false)
            );
            WriteLiteralTo(__razor_helper_writer, ">Cart - ");
            WriteTo(__razor_helper_writer, cartNums);
            WriteLiteralTo(__razor_helper_writer, " item(s)</a>\r\n                    <a");
            WriteAttributeTo(__razor_helper_writer, "href", System.Tuple.Create(" href=\"", 489), System.Tuple.Create("\"", 513),
            System.Tuple.Create(System.Tuple.Create("", 496), System.Tuple.Create<object, int>(Href("~/logout"), 496), false)
            );
            WriteLiteralTo(__razor_helper_writer, ">Logout</a></p>\r\n");

            }
            else
            {
            // Anonymous branch; the cart count is computed but not shown here.
            WriteLiteralTo(__razor_helper_writer, "            <p>\r\n            <a");
            WriteAttributeTo(__razor_helper_writer, "href", System.Tuple.Create(" href=\"", 606), System.Tuple.Create("\"", 629),
            System.Tuple.Create(System.Tuple.Create("", 613), System.Tuple.Create<object, int>(Href("~/login"), 613), false)
            );
            WriteLiteralTo(__razor_helper_writer, ">Login</a> |\r\n            <a");
            WriteAttributeTo(__razor_helper_writer, "href", System.Tuple.Create(" href=\"", 658), System.Tuple.Create("\"", 682),
            System.Tuple.Create(System.Tuple.Create("", 665), System.Tuple.Create<object, int>(Href("~/signup"), 665), false)
            );
            WriteLiteralTo(__razor_helper_writer, ">Register</a>\r\n            </p>\r\n");

            }

            // Both branches end by closing the accountSummary div.
            WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");

            });
        }

    }
}
