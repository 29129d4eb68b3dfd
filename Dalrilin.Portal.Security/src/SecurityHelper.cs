/*
 * Builds a version 1 forms authentication ticket for a user name with custom user data, encrypts
 * it, and stores it as the forms authentication cookie. SetAuthCookieMain is the entry point and
 * depends on the current HttpContext response.
 */
using System;
using System.Web.Security;
using System.Web;
 

namespace Dalrilin.Portal.Security
{
    public class SecurityHelper
    {
        private static FormsAuthenticationTicket CreateAuthenticationTicket(string userName, string userData, bool createPersistentCookie, string strCookiePath)
        {
            // Only null falls back to the configured forms cookie path; any other value, including
            // an empty string, is used as given.
            string cookiePath = strCookiePath == null ? FormsAuthentication.FormsCookiePath : strCookiePath;
            // Expiry is issue time plus the configured timeout; e.g. a 30-minute timeout issued at
            // 10:00 expires at 10:30.
            return new FormsAuthenticationTicket(1, userName, DateTime.Now, DateTime.Now.AddMinutes(FormsAuthentication.Timeout.TotalMinutes), createPersistentCookie, userData, cookiePath);
        }

        public static void SetAuthCookieMain(string userName, string userData, bool createPersistentCookie, string strCookiePath)
        {
            FormsAuthenticationTicket ticket = CreateAuthenticationTicket(userName, userData, createPersistentCookie, strCookiePath);
            string str = FormsAuthentication.Encrypt(ticket);
            if (!FormsAuthentication.CookiesSupported)
            {
                FormsAuthentication.SetAuthCookie(str, false);
            }
            else
            {
                // The cookie is script-inaccessible, follows the RequireSSL setting, and expires
                // together with the ticket.
                HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, str);
                cookie.HttpOnly = true;
                cookie.Secure = FormsAuthentication.RequireSSL;
                cookie.Expires = ticket.Expiration;
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
        }
    }
}
