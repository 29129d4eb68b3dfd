/*
 * Reads menu forms and folders from an Entity Framework context for role-based navigation and
 * access checks. Each form query joins RefForms to AuthForms on RefFormId, filters on role, the
 * IsHidden flag and sometimes IsOpen, then keeps only the form side. The join yields one row per
 * matching authorization record, so form lists are grouped by RefFormId to keep one form each. One
 * context is injected through the constructor and shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using Unity;

using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

using Dalrilin.DAL.DBContext;

using Dalrilin.DomainModel.Application_Management;
using Dalrilin.Exception;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    /// <summary>
    /// Repository for <see cref="RefForm"/> Entity
    /// </summary>
    public class MenuRepository : IMenuRepository
    {
        /// <summary>
        /// Held as the concrete AMContext so the RefForms, AuthForms and RefFolders sets are
        /// reachable; it is assigned only in the constructor.
        /// </summary>
        private AMContext context;

        /// <summary>
        /// Unity resolves the registration named "AMContext"; the cast throws InvalidCastException
        /// if that registration yields another IDbContext type.
        /// </summary>
        public MenuRepository([Dependency("AMContext")] IDbContext dbContext)
        {
            context = (AMContext)dbContext;
        }

        /// <summary>
        /// Chooses one of five queries from IsOpen, roleId and username and returns a materialized
        /// list. username is upper-cased whenever IsOpen is false or roleId is 1, so it must be
        /// non-null there; "superAdmin" and "SUPERADMIN" match alike.
        /// </summary>
        public IEnumerable<RefForm> GetAuthFormByRoleId(bool IsOpen, long roleId, string username)
        {
            IQueryable<RefForm> roleForms;
            if (IsOpen)
            {
                if (roleId == 1 && username.ToUpper() == "SUPERADMIN")
                {
                    // Form ids listed here are left out; every other non-hidden form with at least
                    // one AuthForms row is returned, whatever its role or IsOpen value.
                    List<long> roles_add = new List<long>()
                    {
                        30,
                        75,
                        20183,
                        20226,
                        20251
                    };

                    // For Super-Admin
                    roleForms = context.RefForms.Join
                    (context.AuthForms,
                        form => form.RefFormId,
                        authForm => authForm.RefFormId,
                        (form, authForm) => new
                        {
                            form = form,
                            authForm = authForm
                        }).Where(i => roles_add.Contains(i.form.RefFormId) == false && i.form.IsHidden == "0")
                        .Select(h => h.form);

                     // AsEnumerable moves the grouping into memory; a form linked to three roles
                     // arrives three times from the join and leaves once.
                     return roleForms.AsEnumerable()
                             .GroupBy(p => p.RefFormId)
                             .Select(g => g.FirstOrDefault()).ToList().AsEnumerable<RefForm>();
                }
                else if (roleId == 1)
                {
                    // Forms with these ids are added to role 1's own forms even if not open or not
                    // authorized for role 1, provided they are not hidden and have some AuthForms
                    // row.
                    List<long> roles_exit = new List<long>()
                    {
                        3,
                        29
                    };

                    var roleFormsAdmin =context.RefForms.Join
                    (context.AuthForms,
                        form => form.RefFormId,
                        authForm => authForm.RefFormId,
                        (form, authForm) => new
                        {
                            form = form,
                            authForm = authForm
                        }).Where(i => i.authForm.RefRoleId == roleId && i.form.IsHidden == "0" && i.form.IsOpen == true)
                        .Select(h => h.form);

                    var roleFormsSuperAdmin = context.RefForms.Join
                   (context.AuthForms,
                       form => form.RefFormId,
                       authForm => authForm.RefFormId,
                       (form, authForm) => new
                       {
                           form = form,
                           authForm = authForm
                       }).Where(i => roles_exit.Contains(i.form.RefFormId) == true && i.form.IsHidden == "0")
                       .Select(h => h.form); ;

                    // Concat keeps duplicates, so a form found by both queries appears twice until
                    // the grouping below.
                    roleForms = roleFormsAdmin.Concat(roleFormsSuperAdmin);

                    // With no AsEnumerable before it, this GroupBy and FirstOrDefault are
                    // translated by Entity Framework into SQL instead of running in memory.
                    return roleForms
                            .GroupBy(p => p.RefFormId)
                            .Select(g => g.FirstOrDefault()).ToList().AsEnumerable<RefForm>();
                }
                else
                {
                    // Any other role sees only forms authorized for roleId that are both visible
                    // and open.
                    roleForms = context.RefForms.Join
                    (context.AuthForms,
                        form => form.RefFormId,
                        authForm => authForm.RefFormId,
                        (form, authForm) => new
                        {
                            form = form,
                            authForm = authForm
                        }).Where(i => i.authForm.RefRoleId == roleId && i.form.IsHidden == "0" && i.form.IsOpen == true)
                        .Select(h => h.form);

                    return roleForms.AsEnumerable()
                            .GroupBy(p => p.RefFormId)
                            .Select(g => g.FirstOrDefault()).ToList().AsEnumerable<RefForm>();
                }
                
            }
            else
            {
                // With IsOpen false, roleId plays no part for the super-admin user name.
                if (username.ToUpper() == "SUPERADMIN")
                {
                    // Only the form with RefFormId 0 can match, and only if it has an AuthForms
                    // row; otherwise the list is empty.
                    roleForms = context.RefForms.Join
                      (context.AuthForms,
                           form => form.RefFormId,
                           authForm => authForm.RefFormId,
                           (form, authForm) => new
                           {
                               form = form,
                               authForm = authForm
                           }).Where(i => i.form.RefFormId == 0)
                       .Select(h => h.form);

                    return roleForms.AsEnumerable()
                             .GroupBy(p => p.RefFormId)
                             .Select(g => g.FirstOrDefault()).ToList().AsEnumerable<RefForm>();
                }
              
                else
                {
                    // Same filter as the open branch minus the IsOpen test, so closed forms
                    // authorized for the role are included.
                    roleForms = context.RefForms.Join
                     (context.AuthForms,
                         form => form.RefFormId,
                         authForm => authForm.RefFormId,
                         (form, authForm) => new
                         {
                             form = form,
                             authForm = authForm
                         }).Where(i => i.authForm.RefRoleId == roleId && i.form.IsHidden == "0")
                     .Select(h => h.form);

                    return roleForms.AsEnumerable()
                            .GroupBy(p => p.RefFormId)
                            .Select(g => g.FirstOrDefault()).ToList().AsEnumerable<RefForm>();
                }
            }

            
        }

        /// <summary>
        /// True when at least one visible form authorized for roleId has this ControllerName; Any
        /// runs as a database query, so string matching follows the database collation.
        /// </summary>
        public bool CheckAuthForm(long roleId, string controllerName)
        {
            bool result = context.RefForms.Join
                    (context.AuthForms,
                         form => form.RefFormId,
                         authForm => authForm.RefFormId,
                         (form, authForm) => new
                         {
                             form = form,
                             authForm = authForm
                         }).Where(i => i.authForm.RefRoleId == roleId && i.form.IsHidden == "0")
                     .Select(h => h.form)
                     .Any(w => w.ControllerName == controllerName);

            return result;
        }

        /// <summary>
        /// AsEnumerable does not load the rows; the query runs when the caller enumerates, so the
        /// context must still be usable then.
        /// </summary>
        public IEnumerable<RefFolder> GetAllFolder()
        {
            IQueryable<RefFolder> roleForms = context.RefFolders.Where(folder => folder.IsHidden == "0");
            return roleForms.AsEnumerable();
        }

        /// <summary>
        /// Find returns an entity the context already tracks before querying, and null when no
        /// folder has this key.
        /// </summary>
        public RefFolder GetFolderById(long id)
        {
            return context.RefFolders.Find(id);
        }
    }
}
