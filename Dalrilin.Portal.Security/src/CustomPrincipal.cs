/*
 * Represents a signed-in user as an IPrincipal whose identity is a GenericIdentity built from the
 * user name, alongside settable profile, office, role and session fields. Role and controller
 * checks both go through MatchesAny against the roles and AuthController arrays.
 * CustomPrincipalSerializeModel holds the same fields plus OfficeIsOpen as a separate plain class.
 */
using System;
using System.Security.Principal;
using System.Linq;

namespace Dalrilin.Portal.Security
{
    public class CustomPrincipal : IPrincipal
	{

		#region IPrincipal implementation

		/// <summary>
		/// Only the constructor assigns this, so the identity name stays fixed after construction.
		/// </summary>
		public IIdentity Identity { get; private set; }

		public CustomPrincipal (string userName)
		{
			this.Identity = new GenericIdentity (userName);
		}

		public bool IsInRole (string role)
		{
			return MatchesAny (role, roles);
		}

        public bool IsInAuthController(string controller)
        {
            return MatchesAny(controller, AuthController);
        }

        /// <summary>
        /// Splits value on commas, trims each part, and returns true when any entry equals a part
        /// exactly by ordinal, case-sensitive comparison; e.g. value "Admin, Clerk" with entries
        /// ["Clerk"] gives true, but entries ["clerk"] gives false.
        /// </summary>
        private static bool MatchesAny(string value, string[] entries)
        {
            var names = value.Split(',').Select(n => n.Trim()).ToArray();
            return entries.Any(e => names.Contains(e, StringComparer.Ordinal));
        }

		#endregion

		public long UserId { get; set; }
		public long EmpId { get; set; }
		public string UserName { get; set; }
		public string FullName { get; set; }
		public long OfficeId { get; set; }
		public string OfficeCode { get; set; }
		public string OfficeName { get; set; }
		public long RoleId { get; set; }
		public string RoleCode { get; set; }
		public string RoleName { get; set; }
		public string Culture { get; set; }
		public long UserSessionLogId { get; set; }
		/// <summary>
		/// IsInRole checks requested names against this array.
		/// </summary>
		public string[] roles { get; set; }
		/// <summary>
		/// IsInAuthController checks requested controller names against this array.
		/// </summary>
		public string[] AuthController { get; set; }
        public string UserPhoto { get; set; }

		public string LastUpdateRate { get; set; }
		public long LastUpdateRateId { get; set; }
	}

	public class CustomPrincipalSerializeModel
	{
		public long UserId { get; set; }
		public long EmpId { get; set; }
		public string UserName { get; set; }
		public string FullName { get; set; }
		public long OfficeId { get; set; }
		public string OfficeCode { get; set; }
		public bool OfficeIsOpen { get; set; }
		public string OfficeName { get; set; }
		public long RoleId { get; set; }
		public string RoleCode { get; set; }
		public string RoleName { get; set; }
		public string Culture { get; set; }
		public string LastUpdateRate { get; set; }
		public long LastUpdateRateId { get; set; }
		public long UserSessionLogId { get; set; }
		public string[] roles { get; set; }
		public string[] AuthController { get; set; }
        public string UserPhoto { get; set; }

	}
}
