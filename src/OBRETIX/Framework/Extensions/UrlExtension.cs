/*
 * Builds the site's base URL and detects page refreshes by comparing the Referer header with the
 * request's own address.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;

namespace OBRETIX.Framework.Extensions;

public static class UrlExtension
{
    public static string GetBaseUrl(this HttpContext httpContext) => $"{httpContext.Request.Scheme}://{httpContext.Request.Host}";

    /// <summary>
    /// Determines if this is a post back and a refresh.
    /// </summary>
    public static bool IsPostBack(this HttpRequest request)
    {
        // The full URL includes path base and query, so a refresh matches only when the query
        // string is the same too.
        var absoluteUri = UriHelper.BuildAbsolute(request.Scheme, request.Host, request.PathBase, request.Path, request.QueryString);
        var headerReferer = request.Headers["Referer"].FirstOrDefault();

        var isGetRequest = String.Compare(request.Method, "GET", StringComparison.CurrentCultureIgnoreCase) == 0;
        if (headerReferer == null)
            return false;

        // The comparison ignores case. A GET whose Referer is its own URL counts as a reload.
        var isMatchUrl = String.Compare(absoluteUri, headerReferer, StringComparison.CurrentCultureIgnoreCase) == 0;
        return isGetRequest && isMatchUrl;
    }
}
