/*
 * Shares one host, started once through the static field, across all three tests; each renders the
 * header for a different user and cart size and checks fragments of the returned HTML.
 */
using ASP;
using Xunit;

/// <summary>
/// Renders the shop header through one ASP.NET application under /shop, once for each branch.
/// </summary>
public class AccountSummaryTests
{
    private static readonly Host host = Host.Start();

    [Fact]
    public void AnonymousVisitorGetsLoginAndRegisterOnly()
    {
        // A cart of two items is stored, yet the anonymous header must show no Cart link.
        string html = host.AccountSummary(null, 2);

        Assert.Contains("<a href=\"/shop/login\">Login</a>", html);
        Assert.Contains("<a href=\"/shop/signup\">Register</a>", html);
        Assert.DoesNotContain("Cart", html);
        Assert.DoesNotContain("Logout", html);
    }

    [Fact]
    public void SignedInVisitorGetsEncodedNameCartCountAndLogout()
    {
        // The name holds markup, so the welcome link must show it HTML-encoded.
        string html = host.AccountSummary("<b>ann</b>", 2);

        Assert.Contains("<a href=\"/shop/ChangePassword\">Welcome to &lt;b&gt;ann&lt;/b&gt;</a>", html);
        Assert.Contains("<a href=\"/shop/Cart\">Cart - 2 item(s)</a>", html);
        Assert.Contains("<a href=\"/shop/logout\">Logout</a>", html);
        Assert.DoesNotContain("Login", html);
    }

    [Fact]
    public void SignedInVisitorWithoutCartGetsZeroItems()
    {
        string html = host.AccountSummary("ann", 0);

        Assert.Contains("Cart - 0 item(s)", html);
    }
}
