// Stand-in for WebMatrix.WebData's WebSecurity, which no package registry here serves: it holds only
// the two members the shop header reads, both taken from the current request's signed-in user.
using System.Web;

namespace WebMatrix.WebData
{
    /// <summary>
    /// Tells whether the visitor of the current request is signed in, and under which name.
    /// </summary>
    public static class WebSecurity
    {
        public static bool IsAuthenticated
        {
            get
            {
                return HttpContext.Current.Request.IsAuthenticated;
            }
        }

        public static string CurrentUserName
        {
            get
            {
                return HttpContext.Current.User.Identity.Name;
            }
        }
    }
}
