/*
 * The site's base URL and page-refresh detection, from requests built as the server builds them.
 */
using Microsoft.AspNetCore.Http;
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class UrlTests
{
    /// <summary>
    /// The exact URL that Request builds, so as a Referer it means the page referred to itself.
    /// </summary>
    private const string OwnUrl = "https://example.com:8443/rooms?page=2";

    private static HttpContext Request(string method, string? referer)
    {
        var context = new DefaultHttpContext();
        context.Request.Method = method;
        context.Request.Scheme = "https";
        // A non-default port makes sure the base URL keeps it.
        context.Request.Host = new HostString("example.com", 8443);
        context.Request.Path = "/rooms";
        context.Request.QueryString = new QueryString("?page=2");
        if (referer is not null)
            context.Request.Headers.Referer = referer;
        return context;
    }

    [Fact]
    public void GivesBaseUrlAndDetectsRefresh()
    {
        // The base URL is the scheme, host and port, without path or query.
        Assert.Equal("https://example.com:8443", Request("GET", null).GetBaseUrl());
        // A GET whose Referer equals its own full URL counts as a refresh.
        Assert.True(Request("GET", OwnUrl).Request.IsPostBack());
    }

    [Fact]
    public void IsPostBackIsFalseForPostOtherQueryOrNoReferer()
    {
        // A POST never counts, even with its own URL as Referer; a different query string or a
        // missing Referer does not count either.
        Assert.False(Request("POST", OwnUrl).Request.IsPostBack());
        Assert.False(Request("GET", "https://example.com:8443/rooms?page=3").Request.IsPostBack());
        Assert.False(Request("GET", null).Request.IsPostBack());
    }
}
