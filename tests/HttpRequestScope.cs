using System;
using System.Configuration;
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
        // Mono's System.Web puts its own configuration system into ConfigurationManager when the
        // first HttpContext is made, which hides the test config file from then on; the scope
        // keeps the web one for its request and gives the host's back when the request ends.
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private static object hostConfig, webConfig;

        public HttpRequestScope()
        {
            // Under Mono an HttpContext hides the test config file from ConfigurationManager, so
            // EF reads it first.
            TestDatabase.Use();
            hostConfig = hostConfig ?? ConfigSystem?.GetValue(null);
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // As a web host does: inside a request the configuration is the application's Web.config.
            var hostedKey = typeof(ApplicationHost).GetField("MonoHostedDataKey", BindingFlags.NonPublic | BindingFlags.Static);
            if (hostedKey != null)
                AppDomain.CurrentDomain.SetData((string)hostedKey.GetValue(null), "yes");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""),
                                                  new HttpResponse(new StringWriter()));
            if (webConfig != null)
            {
                ConfigSystem.SetValue(null, webConfig);
            }
        }

        public void Dispose()
        {
            HttpContext.Current = null;
            if (ConfigSystem != null)
            {
                webConfig = ConfigSystem.GetValue(null);
                ConfigSystem.SetValue(null, hostConfig);
            }
        }
    }
}
