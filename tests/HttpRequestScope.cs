using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;

namespace Dalrilin.Tests
{
    /// <summary>
    /// Does the web host's part for code that needs HttpContext.Current: one request a scope.
    /// </summary>
    public sealed class HttpRequestScope : IDisposable
    {
        public HttpRequestScope()
        {
            // The SQLite stand-in is registered before the first context.
            TestDatabase.Use();
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // As a web host does: inside a request the configuration is the application's Web.config.
            var hostedKey = typeof(ApplicationHost).GetField("MonoHostedDataKey", BindingFlags.NonPublic | BindingFlags.Static);
            if (hostedKey != null)
                AppDomain.CurrentDomain.SetData((string)hostedKey.GetValue(null), "yes");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""),
                                                  new HttpResponse(new StringWriter()));
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }
    }
}
