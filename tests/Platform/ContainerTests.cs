/*
 * Builds the Unity container from UnityConfigurator inside a simulated HTTP request scope. The
 * tests check that every Dalrilin registration can be built, that the AMContext is shared within a
 * request and replaced in the next, and that service calls go through a wrapper that logs failures
 * to log4net.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL;
using Dalrilin.IoC;
using log4net.Appender;
using log4net.Config;
using Unity;
using Xunit;

namespace Dalrilin.Tests.Platform
{
    /// <summary>
    /// The composition root as the web front end uses it: one request a scope.
    /// </summary>
    public class ContainerTests
    {
        [Fact]
        public void Every_registration_resolves_within_a_request()
        {
            using (new HttpRequestScope())
            {
                var container = UnityConfigurator.GetConfiguredContainer();
                // Failures are collected instead of thrown, so one run reports every registration
                // that cannot be built, each with its type, its name and the innermost exception
                // message.
                var failed = new List<string>();
                // "MVC5AppContextUoW" wraps the web front end's own context, which that front end
                // registers; this product has none.
                foreach (var registration in container.Registrations.Where(r =>
                    r.RegisteredType.Namespace.StartsWith("Dalrilin") && r.Name != "MVC5AppContextUoW"))
                {
                    try
                    {
                        container.Resolve(registration.RegisteredType, registration.Name);
                    }
                    catch (System.Exception ex)
                    {
                        failed.Add(registration.RegisteredType.Name + " " + registration.Name + ": " + ex.GetBaseException().Message);
                    }
                }
                Assert.Empty(failed);
            }
        }

        [Fact]
        public void Services_share_the_request_context_and_their_failures_are_logged()
        {
            // An in-memory appender captures what the service wrapper logs, so the test can read
            // the logged events back.
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            var container = UnityConfigurator.GetConfiguredContainer();
            IDbContext first;
            using (new HttpRequestScope())
            {
                first = container.Resolve<IDbContext>("AMContext");
                Assert.Same(first, container.Resolve<IDbContext>("AMContext"));

                var menu = container.Resolve<IMenuService>();
                // The container hands out a wrapper, not the concrete MenuService; a call that
                // succeeds leaves the log empty.
                Assert.False(menu is Dalrilin.BLL.Application_Management.MenuService);
                Assert.False(menu.isAccessAllowed("NoSuchController", 1));
                Assert.Empty(log.GetEvents());

                // Disposing the shared request context makes the next query fail; the wrapper must
                // log that failure exactly once at ERROR, with the same exception object the
                // caller receives and a message starting with the interface's full name and the
                // method.
                first.Dispose();
                var thrown = Assert.ThrowsAny<System.Exception>(() => menu.isAccessAllowed("Bank", 1));
                var logged = log.GetEvents().Single();
                Assert.Equal("ERROR", logged.Level.Name);
                Assert.Same(thrown, logged.ExceptionObject);
                Assert.StartsWith(typeof(IMenuService).FullName + ".isAccessAllowed failed", logged.RenderedMessage);
            }
            using (new HttpRequestScope())
            {
                // A new request scope gets a new context instance.
                Assert.NotSame(first, container.Resolve<IDbContext>("AMContext"));
            }
        }
    }
}
