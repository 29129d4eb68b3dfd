/*
 * Checks page access through PageAccessManager, the forms sign-in cookie written by
 * SecurityHelper, and the name matching of CustomPrincipal, using a simulated request wherever
 * HttpContext is needed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using Dalrilin.Common;
using Dalrilin.DAL.DBContext;
using Dalrilin.Portal.Security;
using Xunit;

namespace Dalrilin.Tests.Platform
{
    public class SecurityTests
    {
        [Fact]
        public void Page_access_goes_through_the_menu_service_of_the_container()
        {
            using (new HttpRequestScope())
            {
                long sysAdmin;
                using (var context = new AMContext())
                {
                    // The SYSADMIN role id is read from the seeded roles in its own short-lived
                    // context before the access checks run.
                    sysAdmin = context.RefRoles.Single(r => r.RoleCode == "SYSADMIN").RefRoleId;
                }
                var user = new CustomPrincipal("admin") { RoleId = sysAdmin };
                var stranger = new CustomPrincipal("guest") { RoleId = -1 };

                Assert.True(PageAccessManager.IsAccessAllowed("Bank", "Index", user, "::1", ActivityType.None));
                Assert.True(PageAccessManager.IsAccessAllowed("Bank", "Create", user, "::1", ActivityType.CREATE));
                // DELETE on Bank is refused even for SYSADMIN, matching the seed's grants checked
                // in the menu service test.
                Assert.False(PageAccessManager.IsAccessAllowed("Bank", "Delete", user, "::1", ActivityType.DELETE));
                // Bank is refused to the stranger, but Home is allowed even with DELETE, while a
                // null user is refused even for Home.
                Assert.False(PageAccessManager.IsAccessAllowed("Bank", "Index", stranger, "::1", ActivityType.None));
                Assert.True(PageAccessManager.IsAccessAllowed("Home", "Index", stranger, "::1", ActivityType.DELETE));
                Assert.False(PageAccessManager.IsAccessAllowed("Home", "Index", null, "::1", ActivityType.None));
            }
        }

        [Fact]
        public void Sign_in_cookie_carries_the_ticket_until_the_forms_timeout()
        {
            using (new HttpRequestScope())
            {
                // The host's forms module reads the forms settings before any page runs.
                FormsAuthentication.Initialize();
                // The last argument is the cookie path, which the ticket is expected to carry.
                SecurityHelper.SetAuthCookieMain("user1", "{\"RoleId\":1}", false, "/app");

                HttpCookie cookie = HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName];
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
                Assert.Equal("user1", ticket.Name);
                Assert.Equal("{\"RoleId\":1}", ticket.UserData);
                Assert.Equal("/app", ticket.CookiePath);
                Assert.False(ticket.IsPersistent);
                Assert.Equal(ticket.Expiration, cookie.Expires);
                Assert.True(cookie.HttpOnly);
                // The ticket's lifetime must equal the forms timeout, with up to one second over
                // allowed.
                Assert.InRange(ticket.Expiration - ticket.IssueDate, FormsAuthentication.Timeout, FormsAuthentication.Timeout.Add(TimeSpan.FromSeconds(1)));
            }
        }

        [Fact]
        public void Principal_matches_any_of_the_comma_separated_names_exactly()
        {
            var principal = new CustomPrincipal("user1")
            {
                roles = new[] { "Teller", "Checker" },
                AuthController = new[] { "Bank" }
            };

            // Names are split at commas and trimmed, so " Checker" matches; matching is
            // case-sensitive, so "teller" does not match "Teller".
            Assert.True(principal.IsInRole("Admin, Checker"));
            Assert.False(principal.IsInRole("teller"));
            Assert.True(principal.IsInAuthController("Bank"));
            // Controller names match whole, so Bank2 is not a match for Bank.
            Assert.False(principal.IsInAuthController("Bank2"));
        }
    }
}
