using System;
using System.IO;
using System.Web;

namespace Dalrilin.Tests
{
    /// <summary>
    /// Does the web host's part for code that needs HttpContext.Current: one request a scope.
    /// </summary>
    public sealed class HttpRequestScope : IDisposable
    {
        public HttpRequestScope()
        {
            // Under Mono an HttpContext hides the test config file from ConfigurationManager, so
            // EF reads it first.
            TestDatabase.Use();
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""),
                                                  new HttpResponse(new StringWriter()));
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }
    }
}
