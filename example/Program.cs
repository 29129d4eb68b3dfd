using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Dalrilin.BLL;
using Dalrilin.CommBus.BLL.Interface;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.Common;
using Dalrilin.Exception;
using Dalrilin.IoC;
using Dalrilin.Portal.Security;
using Dalrilin.Stubs.SQLite;
using Unity;

namespace Dalrilin.Example
{
    /// <summary>
    /// One request to the back office through its composition root, on the SQLite stand-in:
    /// adds a reference currency (code and name from the arguments), lists the currencies and
    /// checks the page access of the seeded SYSADMIN role. Run: mono example.exe JPY "Japanese Yen"
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string code = args.Length > 0 ? args[0] : "JPY";
            string name = args.Length > 1 ? args[1] : "Japanese Yen";

            // The web host's part: the databases' folder, the application paths and one request.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            AppDomain.CurrentDomain.SetData(".appPath", folder);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            var hostedKey = typeof(ApplicationHost).GetField("MonoHostedDataKey", BindingFlags.NonPublic | BindingFlags.Static);
            if (hostedKey != null)
                AppDomain.CurrentDomain.SetData((string)hostedKey.GetValue(null), "yes");
            SQLiteStandIn.Register();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));

            var container = UnityConfigurator.GetConfiguredContainer();
            var currencies = container.Resolve<IRefCurrService>();
            try
            {
                currencies.CreateRefCurr(new RefCurr { CurrCode = code, CurrName = name, UsrCrt = "example", DtmCrt = DateTime.Now, UsrUpd = "example", DtmUpd = DateTime.Now });
                Console.WriteLine("Created currency " + code + ".");
            }
            catch (ModelValidationCustomException ex)
            {
                Console.WriteLine("Refused: " + ex.ValidationErrors.First().ErrorMessage);
            }

            PagerModel page = currencies.GetRefCurrList(new PagerDataRequest { PageIndex = 1, PageSize = 10, SortColumn = "CurrCode" });
            Console.WriteLine(page.TotalRecords + " currencies:");
            foreach (var row in page.Data)
                Console.WriteLine("  " + row);

            var admin = new CustomPrincipal("admin") { RoleId = 1 };
            Console.WriteLine("Role 1 may open Bank: " + PageAccessManager.IsAccessAllowed("Bank", "Index", admin, "::1", ActivityType.None));
            Console.WriteLine("Role 1 may delete on Bank: " + PageAccessManager.IsAccessAllowed("Bank", "Delete", admin, "::1", ActivityType.DELETE));
        }
    }
}
