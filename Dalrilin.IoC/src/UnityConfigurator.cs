/*
 * Builds one Unity dependency-injection container for the whole application and hands it out. The
 * field holds a thread-safe Lazy, so the first call to GetConfiguredContainer runs RegisterTypes
 * exactly once and every later call returns that same container. RegisterTypes adds the
 * interception extension first. It then registers each database context under its own name with
 * its own per-request lifetime manager, and binds a unit-of-work factory to each context name
 * through InjectionConstructor. Every service mapping is wrapped in an interface-interception
 * proxy with an exception logging behavior. The logger and all repositories are plain transient
 * mappings.
 */
using Unity;
using Unity.Injection;
using Microsoft.Practices.Unity.InterceptionExtension;
using Dalrilin.BLL;
using Dalrilin.BLL.Interface;
using Dalrilin.BLL.UserManagement;
using Dalrilin.CommBus.ACCMT.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.BLL;
using Dalrilin.CommBus.BLL.Interface;
using Dalrilin.CommBus.DAL;
using Dalrilin.CommBus.DAL.Interface;
using Dalrilin.CommBus.KYC.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.DAL;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface;
using Dalrilin.Logging;
using System;

namespace Dalrilin.IoC
{
    /// <summary>
    /// Static holder with no instance state. Application code gets the shared container from
    /// GetConfiguredContainer. RegisterTypes is public and takes any IUnityContainer, so a test
    /// host can fill a container of its own with the same mappings and leave the shared one
    /// untouched.
    /// </summary>
    public class UnityConfigurator
    {
        /// <summary>
        /// A Lazy built from only a factory uses LazyThreadSafetyMode.ExecutionAndPublication. If
        /// several threads make the first call at once, one of them runs the factory and the others
        /// block until it returns, so the container is built at most once. If RegisterTypes throws,
        /// Lazy caches that exception, and every later read of Value rethrows it instead of trying
        /// again. A failed registration therefore stays failed for as long as this static field
        /// lives.
        /// </summary>
        static Lazy<IUnityContainer> container = new Lazy<IUnityContainer>(() =>
        {
            // This local has the same name as the static field and hides it inside the lambda. It
            // is the new, empty container being filled, not the Lazy wrapper.
            var container = new UnityContainer();
            // Registration finishes before the factory returns. Lazy publishes the value only
            // after that point, so no caller of GetConfiguredContainer can see a container with
            // only some mappings in place.
            RegisterTypes(container);
            // The returned instance becomes Lazy.Value and is shared by every caller. Any
            // registration a caller adds to it later, for example a test that overrides one
            // mapping, changes resolution for all other users of the container too.
            return container;
        });

        /// <summary>
        /// Only the first call pays the cost of building the container and running every
        /// registration below. Each later call returns the cached instance. For example, if two
        /// request threads call this at the same moment during startup, one builds the container,
        /// the other waits, and both receive the same object.
        /// </summary>
        public static IUnityContainer GetConfiguredContainer()
        {
            // Reading Value is what triggers the factory on the first call. Nothing in this class
            // creates the container any earlier.
            return container.Value;
        }

        /// <summary>
        /// Adds mappings to whichever container is passed in, without checking what is already
        /// there. A mapping is keyed by interface type plus registration name, and Unity keeps the
        /// last registration for a given key. So calling this twice on one container, or
        /// registering the same interface twice within it, leaves the later mapping in effect. Each
        /// mapping is resolved only when something asks for it, so apart from the extension coming
        /// first, the order of the lines below does not change which class a caller gets.
        /// </summary>
        public static void RegisterTypes(IUnityContainer container)
        {
            // Added before any mapping that uses Interceptor or InterceptionBehavior. Those
            // injection members only record interception settings, and it is this extension that
            // turns them into proxies when a type is resolved. Without it, the service
            // registrations below would hand out the bare implementation classes, with no
            // interception pipeline.
            container.AddNewExtension<Interception>();
            
            // The context is registered under a name, and the name is part of the registration
            // key. A caller gets an AMContext only by resolving IDbContext with exactly the string
            // "AMContext", as the factory registrations further down do. Each registration creates
            // its own lifetime manager instance, because Unity does not let one lifetime manager
            // instance serve two registrations. Which requests share a context instance is decided
            // inside PerRequestLifetimeManager, not here.
            container.RegisterType<IDbContext, AMContext>("AMContext", new PerRequestLifetimeManager<AMContext>());
            // Same pattern as the line above for ACCMTContext. The name string here is the one
            // that the "ACCMTContextUoW" factory asks for below, so the two must stay identical,
            // including case.
            container.RegisterType<IDbContext, ACCMTContext>("ACCMTContext", new PerRequestLifetimeManager<ACCMTContext>());
            // CommBusContext follows the same pattern. Adding another context means one more named
            // IDbContext line like this, with a fresh PerRequestLifetimeManager typed to that
            // context.
            container.RegisterType<IDbContext, CommBusContext>("CommBusContext", new PerRequestLifetimeManager<CommBusContext>());
            container.RegisterType<IDbContext, KYCContext>("KYCContext", new PerRequestLifetimeManager<KYCContext>());
            // ValasContext is written with its full namespace because Dalrilin.Valas.DAL.DBContext
            // is not among the using directives at the top. Its name "ValasContext" pairs with the
            // "ValasContextUoW" factory below.
            container.RegisterType<IDbContext, Dalrilin.Valas.DAL.DBContext.ValasContext>("ValasContext", new PerRequestLifetimeManager<Dalrilin.Valas.DAL.DBContext.ValasContext>());
            // Each named factory registration maps IUnitOfWorkFactory to EFUnitOfWorkFactory.
            // InjectionConstructor with a single ResolvedParameter makes Unity use the
            // EFUnitOfWorkFactory constructor that takes one IDbContext-compatible argument. That
            // argument is filled by resolving IDbContext under the given name at the moment the
            // factory itself is resolved. Here the lookup name is "MVC5AppContext", and the
            // factory is reached only by asking for IUnitOfWorkFactory named "MVC5AppContextUoW".
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "MVC5AppContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("MVC5AppContext")));

            // Worked example: resolving IUnitOfWorkFactory named "AMContextUoW" leads Unity to
            // resolve IDbContext named "AMContext". That call gets an AMContext from its
            // PerRequestLifetimeManager and passes it to new EFUnitOfWorkFactory(context). The
            // factory registration has no lifetime manager of its own, so every resolve builds a
            // new factory object around whatever context instance the context's lifetime manager
            // returns.
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "AMContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("AMContext")));

            // The factory keeps no context of its own choosing. Whether two factories resolved one
            // after the other wrap the same ACCMTContext depends on
            // PerRequestLifetimeManager<ACCMTContext>, not on this registration.
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "ACCMTContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("ACCMTContext")));

            // The name string passed to ResolvedParameter is not checked when this line runs. If
            // it does not match a registered IDbContext name, the problem shows up only when
            // "CommBusContextUoW" is first resolved, as a resolution failure at that point.
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "CommBusContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("CommBusContext")));

            // Wiring one more database takes three coordinated edits: a named IDbContext
            // registration with its own lifetime manager, a named factory registration like this
            // one that points at that name, and consumers that request the factory by its "...UoW"
            // name.
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "KYCContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("KYCContext")));

            // The factory names follow the pattern of the context name plus "UoW". Callers must
            // use the exact string, because an unnamed request for IUnitOfWorkFactory does not
            // fall back to any of these named registrations.
            container.RegisterType<Dalrilin.DAL.Interface.UnitOfWork.IUnitOfWorkFactory, Dalrilin.DAL.UnitOfWork.EFUnitOfWorkFactory>(
                "ValasContextUoW",
                new InjectionConstructor(
                    new ResolvedParameter<IDbContext>("ValasContext")));

            // No name and no lifetime manager, so this uses Unity's default transient lifetime.
            // Every resolve of ILogger, including one made while filling another class's
            // constructor, builds a new Log4netLogger.
            container.RegisterType<ILogger, Log4netLogger>();

            // InterfaceInterceptor makes the container return a generated proxy that implements
            // IUserService and forwards each call to a UserService instance. The container builds
            // that instance, filling its constructor from this container, and places the
            // ExceptionLoggingInterceptionBehavior in the call pipeline. Only calls made through
            // the interface pass through the behavior. A call UserService makes to its own methods
            // skips the proxy, and casting the resolved object to UserService fails because the
            // object is the proxy type.
            container.RegisterType<IUserService, UserService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );
            // The application-management services follow the same pattern. With no lifetime
            // manager, each resolve creates a new proxy around a new implementation instance, so
            // these services keep no state between resolutions. InterceptionBehavior<T> builds
            // ExceptionLoggingInterceptionBehavior through this container. Because it is a
            // concrete class, it needs no registration of its own.
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IAccountService, Dalrilin.BLL.Application_Management.AccountService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IMenuService, Dalrilin.BLL.Application_Management.MenuService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IAuthFormService, Dalrilin.BLL.Application_Management.AuthFormService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            // AuthFormFeatureService is a separate mapping from AuthFormService above. Each
            // intercepted interface needs its own Interceptor and InterceptionBehavior members,
            // because the settings apply per registration, not per namespace or assembly.
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IAuthFormFeatureService, Dalrilin.BLL.Application_Management.AuthFormFeatureService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IRefFolderService, Dalrilin.BLL.Application_Management.RefFolderService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IRefFormService, Dalrilin.BLL.Application_Management.RefFormService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Application_Management.IRefFormFeatureService, Dalrilin.BLL.Application_Management.RefFormFeatureService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());

            // The organization services are intercepted the same way. Anything that injects
            // ICompanyService or the other organization interfaces receives the proxy, so
            // exceptions thrown from these services pass through the behavior on the way back to
            // the caller.
            container.RegisterType<Dalrilin.BLL.Interface.Organization.ICompanyService, Dalrilin.BLL.Organization.CompanyService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Organization.IRefOrgService, Dalrilin.BLL.Organization.RefOrgService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Organization.IRefOfficeService, Dalrilin.BLL.Organization.RefOfficeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            // OfficeBankAccService depends on the container to build its constructor arguments. If
            // it asks for repositories, they come from the plain transient mappings further down,
            // which are not intercepted themselves.
            container.RegisterType<Dalrilin.BLL.Interface.Organization.IOfficeBankAccService, Dalrilin.BLL.Organization.OfficeBankAccService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.Organization.IRefJobTitleService, Dalrilin.BLL.Organization.RefJobTitleService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());

            // The user-management services are registered under their own interfaces.
            // IRefUserService here and IUserService above are independent registrations, so
            // resolving one has no effect on the other and each returns its own proxy.
            container.RegisterType<Dalrilin.BLL.Interface.UserManagement.IRefEmpService, Dalrilin.BLL.UserManagement.RefEmpService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.UserManagement.IRefRoleService, Dalrilin.BLL.UserManagement.RefRoleService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.UserManagement.IRefUserService, Dalrilin.BLL.UserManagement.RefUserService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());

            // The general services are intercepted like the rest. Unity picks the implementation
            // constructor with the most parameters, and two constructors with the same greatest
            // length make resolution fail. This holds for every mapping here that has no
            // InjectionConstructor.
            container.RegisterType<Dalrilin.BLL.Interface.General.IGeneralSettingService, Dalrilin.BLL.General.GeneralSettingService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.General.ILOVService, Dalrilin.BLL.General.LOVService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.General.IRefMasterTypeService, Dalrilin.BLL.General.RefMasterTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.General.IRefMasterService, Dalrilin.BLL.General.RefMasterService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            // The session log and activity log services are ordinary intercepted mappings. The
            // interception behavior wraps their interface calls exactly as it wraps those of any
            // other service in this method.
            container.RegisterType<Dalrilin.BLL.Interface.General.IUserSessionLogService, Dalrilin.BLL.General.UserSessionLogService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            container.RegisterType<Dalrilin.BLL.Interface.General.IUserActivityLogService, Dalrilin.BLL.General.UserActivityLogService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());

            // The ACCMT account type service is mapped here with the same interface, class and
            // interception members that are registered again further down. Unity keeps the later
            // registration for the same key.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IAccountTypeService, Dalrilin.CommBus.ACCMT.BLL.AccountTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>());
            // RefCurrService is written without a namespace and is found through the
            // Dalrilin.CommBus.BLL using directive. If another imported namespace gained a class
            // with the same name, this line would stop compiling as ambiguous, and would need the
            // full name used elsewhere in this method.
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefCurrService, RefCurrService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()

                );
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefIdTypeService, Dalrilin.CommBus.BLL.RefIdTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );
            // The CommBus reference-data services (bank, country, city, business type) are each
            // wrapped the same way. The blank line before the closing parenthesis has no effect on
            // the call.
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefBankService, Dalrilin.CommBus.BLL.RefBankService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()

                );
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefCountryService, Dalrilin.CommBus.BLL.RefCountryService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()

                );
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefCityService, Dalrilin.CommBus.BLL.RefCityService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()

                );
            container.RegisterType<Dalrilin.CommBus.BLL.Interface.IRefBusinessTypeService, Dalrilin.CommBus.BLL.RefBusinessTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()

                );

            // The KYC customer services come next. Several implementations, such as
            // LogActivityUsersService and CustEmpService, are named without a namespace and are
            // found through the Dalrilin.CommBus.KYC.BLL using directive.
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustService, Dalrilin.CommBus.KYC.BLL.CustService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ILogActivityUsersService, LogActivityUsersService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustEmpService, CustEmpService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustBankAccService, CustBankAccService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // RefCustLevelService is intercepted like its neighbours. Its KYC repository mapping
            // is registered further down, and the order between service and repository
            // registrations does not matter because constructors are filled only when a type is
            // resolved.
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.IRefCustLevelService, RefCustLevelService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // The general master sequence service sits among the KYC and currency mappings. Since
            // lookup is by interface type and name, its position among the other lines has no
            // effect on what a caller receives.
            container.RegisterType<Dalrilin.BLL.Interface.General.IMasterSequenceService, Dalrilin.BLL.General.MasterSequenceService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );
            // The currency-rate services live under Dalrilin.Valas, which is not imported at the
            // top, so both interface and implementation are written with their full namespaces.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ICurrRateService, Dalrilin.Valas.BLL.CurrencyRate.CurrRateService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );            
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ITTUpdateRateService, Dalrilin.Valas.BLL.CurrencyRate.TTUpdateRateService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ICurrRateBankNoteCondService, Dalrilin.Valas.BLL.CurrencyRate.CurrRateBankNoteCondService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ICurrRateBoundaryService, Dalrilin.Valas.BLL.CurrencyRate.CurrRateBoundaryService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ICurrRateCustLevelService, Dalrilin.Valas.BLL.CurrencyRate.CurrRateCustLevelService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );           
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IRefBankNoteCondService, Dalrilin.Valas.BLL.CurrencyRate.RefBankNoteCondService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );           
            // The historical currency-rate services (bank note condition, customer level, and
            // update header) are separate interfaces with separate intercepted registrations. They
            // do not share proxies or instances with the current-rate services above.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IHistCurrRateBankNoteCondService, Dalrilin.Valas.BLL.CurrencyRate.HistCurrRateBankNoteCondService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IHistCurrRateCustLevelService, Dalrilin.Valas.BLL.CurrencyRate.HistCurrRateCustLevelService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IHistCurrRateUpdHService, Dalrilin.Valas.BLL.CurrencyRate.HistCurrRateUpdHService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The customer agent services are resolved through the KYC using directives, like the
            // other unqualified KYC classes. Each is a transient intercepted mapping.
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustAgentService, CustAgentService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustAgentEmployeeService, CustAgentEmployeeService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustAgentBankAccService, CustAgentBankAccService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // CustViewLogService gets the same interception as every other service. Exceptions
            // raised in its repository calls pass through this proxy when they leave the service.
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustViewLogService, CustViewLogService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The task-management services belong to Dalrilin.BLL's Task_Management namespace.
            // Their repository mappings, with the class names given there, appear in the
            // repository section below.
            container.RegisterType<Dalrilin.BLL.Interface.Task_Management.IOTaskService, Dalrilin.BLL.Task_Management.OTaskService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.BLL.Interface.Task_Management.IHistTaskService, Dalrilin.BLL.Task_Management.HistTaskService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            
            // The overseas fee service is one more intercepted currency-rate mapping. A caller
            // that needs the fee logic asks for ICurrRateOverseasFeeService and receives the
            // proxy.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.ICurrRateOverseasFeeService, Dalrilin.Valas.BLL.CurrencyRate.CurrRateOverseasFeeService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.BLL.Interface.General.IOfficeHourSettingService, Dalrilin.BLL.General.OfficeHourSettingService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // The stock opname services are mapped in the Valas currency-rate namespace. Each
            // resolve builds a new proxy and a new target object.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IStockOpnameService, Dalrilin.Valas.BLL.CurrencyRate.StockOpnameService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.CurrencyRate.IStockOpnameRcService, Dalrilin.Valas.BLL.CurrencyRate.StockOpnameRcService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // OfficeAssetInitService is named without a namespace and is found through the
            // Dalrilin.CommBus.ACCMT.BLL using directive. Its repository interface sits in the
            // ACCMT DAL Repositories sub-namespace, mapped further down.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IOfficeAssetInitService, OfficeAssetInitService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // The interface sits directly in Dalrilin.Valas.BLL.Interface, while its
            // implementation is in the LocalTransaction namespace. Only the types given in the
            // generic arguments matter to Unity, not how their namespaces line up.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.ITrxMultiNotesService, Dalrilin.Valas.BLL.LocalTransaction.TrxMultiNotesService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The underlying-transaction services (rate input, underlying, detail, profile score,
            // scoring profile) are each mapped with interception. Their repositories are
            // registered in the plain section further down.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.Underlying.IRateInputService, Dalrilin.Valas.BLL.Underlying.RateInputService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.Underlying.IUnderlyingService, Dalrilin.Valas.BLL.Underlying.UnderlyingService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.Underlying.IUnderlyingDetailService, Dalrilin.Valas.BLL.Underlying.UnderlyingDetailService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.Underlying.IProfileScoreService, Dalrilin.Valas.BLL.Underlying.ProfileScoreService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            container.RegisterType<Dalrilin.Valas.BLL.Interface.Underlying.IScoringProfileService, Dalrilin.Valas.BLL.Underlying.ScoringProfileService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // CustDTTOTService closes the first block of services. The plain repository mappings
            // follow from here.
            container.RegisterType<Dalrilin.CommBus.KYC.BLL.Interface.ICustDTTOTService, CustDTTOTService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            // Repository mappings carry no injection members and no lifetime manager, so each is
            // transient and built with Unity's default constructor choice. Named registrations
            // such as the IDbContext and IUnitOfWorkFactory ones above are never used for an
            // unnamed constructor parameter. So a repository constructor that needs one of them
            // gets it only through an explicit InjectionConstructor like the factory lines.
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IAccountRepository, Dalrilin.DAL.Repositories.Application_Management.AccountRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IMenuRepository, Dalrilin.DAL.Repositories.Application_Management.MenuRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IRefFolderRepository, Dalrilin.DAL.Repositories.Application_Management.RefFolderRepository>();
            // The reporting-issue header repository is listed among the application-management
            // mappings but belongs to the General namespace. Resolution uses only the interface
            // type and name, so its position here does not matter.
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IReportingIssueHRepository, Dalrilin.DAL.Repositories.General.ReportingIssueHRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IRefFormRepository, Dalrilin.DAL.Repositories.Application_Management.RefFormRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IRefFormFeatureRepository, Dalrilin.DAL.Repositories.Application_Management.RefFormFeatureRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IAuthFormRepository, Dalrilin.DAL.Repositories.Application_Management.AuthFormRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Application_Management.IAuthFormFeatureRepository, Dalrilin.DAL.Repositories.Application_Management.AuthFormFeatureRepository>();
            //Organization
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Organization.ICompanyRepository, Dalrilin.DAL.Repositories.Organization.CompanyRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Organization.IRefOrgRepository, Dalrilin.DAL.Repositories.Organization.RefOrgRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Organization.IRefOfficeRepository, Dalrilin.DAL.Repositories.Organization.RefOfficeRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Organization.IOfficeBankAccRepository, Dalrilin.DAL.Repositories.Organization.OfficeBankAccRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Organization.IRefJobTitleRepository, Dalrilin.DAL.Repositories.Organization.RefJobTitleRepository>();
            //UserManagement
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.UserManagement.IRefEmpRepository, Dalrilin.DAL.Repositories.UserManagement.RefEmpRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.UserManagement.IRefRoleRepository, Dalrilin.DAL.Repositories.UserManagement.RefRoleRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.UserManagement.IRefUserRepository, Dalrilin.DAL.Repositories.UserManagement.RefUserRepository>();
            //General
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IGeneralSettingRepository, Dalrilin.DAL.Repositories.General.GeneralSettingRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.ILOVRepository, Dalrilin.DAL.Repositories.General.LOVRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IRefMasterTypeRepository, Dalrilin.DAL.Repositories.General.RefMasterTypeRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IRefMasterRepository, Dalrilin.DAL.Repositories.General.RefMasterRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IUserSessionLogRepository, Dalrilin.DAL.Repositories.General.UserSessionLogRepository>();
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IUserActivityLogRepository, Dalrilin.DAL.Repositories.General.UserActivityLogRepository>();

            // This ACCMT account type repository mapping is registered again in the ACCMT section
            // further down. Unity keeps the later registration for the same interface and name.
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IAccountTypeRepository, Dalrilin.CommBus.ACCMT.DAL.AccountTypeRepository>();
            // These CommBus reference repositories are named without a namespace and are found
            // through the Dalrilin.CommBus.DAL using directive.
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefCurrRepository, RefCurrRepository>();
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefIdTypeRepository, RefIdTypeRepository>();
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefBankRepository, RefBankRepository>();
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefCountryRepository, RefCountryRepository>();
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefCityRepository, RefCityRepository>();
            container.RegisterType<Dalrilin.CommBus.DAL.Interface.IRefBusinessTypeRepository, RefBusinessTypeRepository>();

            // The KYC repository mappings start here. Unqualified classes such as
            // LogActivityUsersRepository and CustEmpRepository are found through the
            // Dalrilin.CommBus.KYC.DAL using directive.
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustRepository, Dalrilin.CommBus.KYC.DAL.CustRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ILogActivityUsersRepository, LogActivityUsersRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustEmpRepository, CustEmpRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustBankAccRepository, CustBankAccRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.IRefCustLevelRepository, RefCustLevelRepository>();
            // The master sequence repository belongs to the general DAL namespace. It is the
            // dependency MasterSequenceService can draw on when the container builds that service.
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IMasterSequenceRepository, Dalrilin.DAL.Repositories.General.MasterSequenceRepository>();
            // The Valas currency-rate repositories are written with their full namespaces. Each
            // resolve creates a new repository instance.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ICurrRateRepository, Dalrilin.Valas.DAL.CurrencyRate.CurrRateRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ITTUpdateRateRepository, Dalrilin.Valas.DAL.CurrencyRate.TTUpdateRateRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ICurrRateBankNoteCondRepository, Dalrilin.Valas.DAL.CurrencyRate.CurrRateBankNoteCondRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ICurrRateBoundaryRepository, Dalrilin.Valas.DAL.CurrencyRate.CurrRateBoundaryRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ICurrRateCustLevelRepository, Dalrilin.Valas.DAL.CurrencyRate.CurrRateCustLevelRepository>();          
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IRefBankNoteCondRepository, Dalrilin.Valas.DAL.CurrencyRate.RefBankNoteCondRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IHistCurrRateBankNoteCondRepository, Dalrilin.Valas.DAL.CurrencyRate.HistCurrRateBankNoteCondRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IHistCurrRateCustLevelRepository, Dalrilin.Valas.DAL.CurrencyRate.HistCurrRateCustLevelRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IHistCurrRateUpdHRepository, Dalrilin.Valas.DAL.CurrencyRate.HistCurrRateUpdHRepository>();
            // ISummaryCurrRate_Repository has no service registration of the same name in this
            // method. Any class that declares it as a constructor parameter still receives a new
            // SummaryCurrRate_Repository.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ISummaryCurrRate_Repository, Dalrilin.Valas.DAL.CurrencyRate.SummaryCurrRate_Repository>();

            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustAgentRepository, Dalrilin.CommBus.KYC.DAL.CustAgentRepository>();
            // The interface and class names differ here: asking for ICustAgentEmpRepository
            // returns a CustAgentEmployeeRepository. Search by the interface name to find what a
            // consumer actually receives.
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustAgentEmpRepository, Dalrilin.CommBus.KYC.DAL.CustAgentEmployeeRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustAgentBankAccRepository, Dalrilin.CommBus.KYC.DAL.CustAgentBankAccRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustViewLogRepository, Dalrilin.CommBus.KYC.DAL.CustViewLogRepository>();

            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Task_Management.IOTaskRepository, Dalrilin.DAL.Repositories.Task_Management.OTaskRepository>();
            // Maps the task history repository interface onto its class exactly as spelled in the
            // generic arguments. A rename of either type must be matched here, or this line stops
            // compiling.
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.Task_Management.IHistTaskRepostiory, Dalrilin.DAL.Repositories.Task_Management.HistTaskReposistory>();           
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.ICurrRateOverseasFeeRepository, Dalrilin.Valas.DAL.CurrencyRate.CurrRateOverseasFeeRepository>();
          
            // Asking for IOfficeHourSettingRepository returns an OfficeHourRepository, a class
            // whose name is not derived from the interface.
            container.RegisterType<Dalrilin.DAL.Interface.Repositories.General.IOfficeHourSettingRepository, Dalrilin.DAL.Repositories.General.OfficeHourRepository>();
                       
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IStockOpnameRepository, Dalrilin.Valas.DAL.CurrencyRate.StockOpnameRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.CurrencyRate.IStockOpnameRcRepository, Dalrilin.Valas.DAL.CurrencyRate.StockOpnameRcRepository>();
            // The office asset repository comes from the Repositories sub-namespaces of the ACCMT
            // DAL, unlike the ACCMT repositories mapped directly under Dalrilin.CommBus.ACCMT.DAL.
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories.IOfficeAssetInitRepository, Dalrilin.CommBus.ACCMT.DAL.Repositories.OfficeAssetInitRepository>();
            // The interface sits in the Valas DAL Multi namespace, while the implementation is in
            // LocalTransaction. Callers ask for ITrxMultiNotesRepository.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Multi.ITrxMultiNotesRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxMultiNotesRepository>();
            

            // The underlying-transaction repositories back the services of the same names
            // registered above.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Underlying.IUnderlyingRepository, Dalrilin.Valas.DAL.Underlying.UnderlyingRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Underlying.IUnderlyingDetailRepository, Dalrilin.Valas.DAL.Underlying.UnderlyingDetailRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Underlying.IRateInputRepository, Dalrilin.Valas.DAL.Underlying.RateInputRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Underlying.IProfileScoreRepository, Dalrilin.Valas.DAL.Underlying.ProfileScoreRepository>();
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustDTTOTRepository, Dalrilin.CommBus.KYC.DAL.CustDTTOTRepository>();            
          
            container.RegisterType<Dalrilin.CommBus.KYC.DAL.Interface.ICustLogRepository, Dalrilin.CommBus.KYC.DAL.CustLogRepository>();
            // IScoringProfileRepository resolves to the class ScoringProfilRepository, named
            // exactly as written here.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.Underlying.IScoringProfileRepository, Dalrilin.Valas.DAL.Underlying.ScoringProfilRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxTicketingRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxTicketingRepository>();
            // Asking for IEODKursRepository returns an EODKursSimulasiRepository, a class whose
            // name differs from its interface.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IEODKursRepository, Dalrilin.Valas.DAL.LocalTransaction.EODKursSimulasiRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxChecklistsRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxChecklistRepository>();
            // The petty cash repositories come in three parts (header, return request, and the D
            // class). Each is mapped separately and is transient.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPettyCashRepository, Dalrilin.Valas.DAL.LocalTransaction.PettyCashRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPettyCashRetRequestRepository, Dalrilin.Valas.DAL.LocalTransaction.PettyCashRetRequestRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPettyCashDRepository, Dalrilin.Valas.DAL.LocalTransaction.PettyCashDRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ILocalTransactionRepository, Dalrilin.Valas.DAL.LocalTransaction.LocalTransactionRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ILocalTransactionRefTransRepository, Dalrilin.Valas.DAL.LocalTransaction.LocalTransactionRefTransRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ILocalTransactionInvoiceRepository, Dalrilin.Valas.DAL.LocalTransaction.LocalTransactionInvoiceRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxStockInvoiceRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxStockInvoiceRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxTransferInvoiceRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxTransferInvoiceRepository>();
            // The bank-note drop, sent/receive and adjustment repositories each have a matching
            // status or detail repository mapped beside them. These are all independent transient
            // mappings.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNDropRepository, Dalrilin.Valas.DAL.LocalTransaction.BNDropRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNDropStatusRepository, Dalrilin.Valas.DAL.LocalTransaction.BNDropStatusRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveRepository, Dalrilin.Valas.DAL.LocalTransaction.BNSentReceiveRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveDRepository, Dalrilin.Valas.DAL.LocalTransaction.BNSentReceiveDRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNSentReceiveStatusRepository, Dalrilin.Valas.DAL.LocalTransaction.BNSentReceiveStatusRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNAdjustmentRepository, Dalrilin.Valas.DAL.LocalTransaction.BNAdjustmentRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNAdjustmentIsOpenRepository, Dalrilin.Valas.DAL.LocalTransaction.BNAdjustmentIsOpenRepository>();
            // The lent and office-transfer repositories, with their status and detail variants,
            // follow the same one-interface-to-one-class pattern.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNLentRepository, Dalrilin.Valas.DAL.LocalTransaction.BNLentRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNLentStatusRepository, Dalrilin.Valas.DAL.LocalTransaction.BNLentStatusRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNOfcTransRepository, Dalrilin.Valas.DAL.LocalTransaction.BNOfcTransRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNOfcTransDRepository, Dalrilin.Valas.DAL.LocalTransaction.BNOfcTransDRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNOfcTransStatusRepository, Dalrilin.Valas.DAL.LocalTransaction.BNOfcTransStatusRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IMutasiBankAccRepository, Dalrilin.Valas.DAL.LocalTransaction.MutasiBankAccRepository>();
            // The interface and class both keep the Locking_Limit_Use spelling. Its service
            // counterpart below is ILockingLimitService.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ILocking_Limit_UseRepository, Dalrilin.Valas.DAL.LocalTransaction.Locking_Limit_UseRepository>();
            // The payment receive, detail, order and anonymous receive repositories are separate
            // mappings. A service that needs several of them receives each as its own new
            // instance.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPaymentRecvRepository, Dalrilin.Valas.DAL.LocalTransaction.PaymentRecvRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPaymentRecvDRepository, Dalrilin.Valas.DAL.LocalTransaction.PaymentRecvDRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPaymentOrderRepository, Dalrilin.Valas.DAL.LocalTransaction.PaymentOrderRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPaymentRecvAnonimRepository, Dalrilin.Valas.DAL.LocalTransaction.PaymentRecvAnonimRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ICashDrawerRepository, Dalrilin.Valas.DAL.LocalTransaction.CashDrawerRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ISummaryValas_OfficeGrossProfitRepository, Dalrilin.Valas.DAL.LocalTransaction.SummaryValas_OfficeGrossProfitRepository>();
            // The Trx_M_Local repositories are mapped under names that keep their underscores,
            // matching the generic arguments exactly.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrx_M_Local_Repository, Dalrilin.Valas.DAL.LocalTransaction.Trx_M_Local_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrx_M_LocalD_Repository, Dalrilin.Valas.DAL.LocalTransaction.Trx_M_LocalD_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxMiscAdjustmentRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxMiscAdjustmentRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITransferBalancePostingRepository, Dalrilin.Valas.DAL.LocalTransaction.TransferBalancePostingRepository>();
            // The end-of-day gross profit and simulation repositories, the payment status
            // repository and the quota repository are all plain transient mappings.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IEODGrossProfitRepository, Dalrilin.Valas.DAL.LocalTransaction.EODGrossProfitRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IEODHPSimulasiRepository, Dalrilin.Valas.DAL.LocalTransaction.EODHPSimulasiRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IPaymentTransStatusRepository, Dalrilin.Valas.DAL.LocalTransaction.PaymentTransStatusRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IKuotaValasRepository, Dalrilin.Valas.DAL.LocalTransaction.KuotaValasRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNDropReceiveHistoryRepository, Dalrilin.Valas.DAL.LocalTransaction.BNDropReceiveHistoryRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBNDropRequestRejectRepository, Dalrilin.Valas.DAL.LocalTransaction.BNDropRequestRejectRepository>();


            // This International-transaction repository is mapped among the local-transaction
            // ones. Its service, Trx_StockDService, is registered near the end of this method.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_StockD_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_StockD_Repository>();
            // Asking for ICashPerkiraanDRepository returns a CashPerkiraanRepository, a class
            // whose name differs from its interface.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ICashPerkiraanDRepository, Dalrilin.Valas.DAL.LocalTransaction.CashPerkiraanRepository>();

           // The journal repositories sit at a shallower indent than their neighbours. That has no
           // effect on what is registered.
           container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBKJournalBBRepository, Dalrilin.Valas.DAL.LocalTransaction.BKJournalBBRepository>();
           container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.IBKJournalRepository, Dalrilin.Valas.DAL.LocalTransaction.BKJournalRepository>();

            // The ACCMT service block begins here, with every service wrapped in the same
            // interface proxy and behavior used throughout this method.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IMasterAccountService, Dalrilin.CommBus.ACCMT.BLL.MasterAccountService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // Same interface, implementation and injection members as the earlier
            // IAccountTypeService mapping. Because Unity keeps the latest registration for a given
            // type and name, this is the one in effect whenever IAccountTypeService is resolved.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IAccountTypeService, Dalrilin.CommBus.ACCMT.BLL.AccountTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.ISubAccountTypeService, Dalrilin.CommBus.ACCMT.BLL.SubAccountTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.ICounterPartService, Dalrilin.CommBus.ACCMT.BLL.CounterPartService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.ICounterPartTypeService, Dalrilin.CommBus.ACCMT.BLL.CounterPartTypeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // The CIF register service is one more intercepted ACCMT mapping. Its repository
            // mapping follows in the ACCMT repository block.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.ICIFRegisterService, Dalrilin.CommBus.ACCMT.BLL.CIFRegisterService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // Asking for IAccountTransService returns a proxy around AccountTransactionService,
            // whose name is longer than its interface's.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IAccountTransService, Dalrilin.CommBus.ACCMT.BLL.AccountTransactionService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // IBookAccTransNoService is implemented by BookTransNoService. The corresponding
            // repository below uses yet another spelling of the name.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IBookAccTransNoService, Dalrilin.CommBus.ACCMT.BLL.BookTransNoService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IEODRekapValasService, Dalrilin.CommBus.ACCMT.BLL.EODRekapValasService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // OfficeBNStockInitService is the last ACCMT service. Its repository lives in the
            // ACCMT DAL Repositories sub-namespace.
            container.RegisterType<Dalrilin.CommBus.ACCMT.BLL.Interface.IOfficeBNStockInitService, Dalrilin.CommBus.ACCMT.BLL.OfficeBNStockInitService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
            
            // The ACCMT repository mappings are all transient and not intercepted.
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IMasterAccountRepository, Dalrilin.CommBus.ACCMT.DAL.MasterAccountRepository>();
            // Registers the ACCMT account type repository again with the same interface and class
            // as the earlier line. Unity keeps this later registration for the unnamed key.
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IAccountTypeRepository, Dalrilin.CommBus.ACCMT.DAL.AccountTypeRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.ISubAccountTypeRepository, Dalrilin.CommBus.ACCMT.DAL.SubAccountTypeRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.ICounterPartRepository, Dalrilin.CommBus.ACCMT.DAL.CounterPartRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.ICounterPartTypeRepository, Dalrilin.CommBus.ACCMT.DAL.CounterPartTypeRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.ICIFRegisterRepository, Dalrilin.CommBus.ACCMT.DAL.CIFRegisterRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IAccountTransactionRepository, Dalrilin.CommBus.ACCMT.DAL.AccountTransactionRepository>();
            // IBook_AccTrans_NoRepository maps onto Book_Acc_Trans_NoRepository. The two names
            // differ in their underscores.
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IBook_AccTrans_NoRepository, Dalrilin.CommBus.ACCMT.DAL.Book_Acc_Trans_NoRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.IEODRekapValasRepository, Dalrilin.CommBus.ACCMT.DAL.EODRekapValasRepository>();
            container.RegisterType<Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories.IOfficeBNStockInitRepository, Dalrilin.CommBus.ACCMT.DAL.Repositories.OfficeBNStockInitRepository>();

            // The international-transaction services start here. Each interface sits under
            // Dalrilin.Valas.BLL.Interface.InternationalTrans and is wrapped in the interception
            // proxy.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_International_TaskAssignmentService, Dalrilin.Valas.BLL.InternationalTrans.Trx_International_TaskAssignmentService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_CheckIn_Service, Dalrilin.Valas.BLL.InternationalTrans.Trx_CheckInService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // Asking for ITrx_CheckInDetail_Service returns a proxy around Trx_CheckInDService.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_CheckInDetail_Service, Dalrilin.Valas.BLL.InternationalTrans.Trx_CheckInDService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );      

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_OverseasService, Dalrilin.Valas.BLL.InternationalTrans.Trx_OverseasService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_BC_ExecutionService, Dalrilin.Valas.BLL.InternationalTrans.Trx_BC_ExecutionService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // The remittance services, covering header, detail, execution and, further down, the
            // YY, request and slip variants, each have their own interface and registration.
            // Resolving one never yields another.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );          

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceDService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceDService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceExecutionService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceExecutionService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_International_TransferService, Dalrilin.Valas.BLL.InternationalTrans.Trx_International_TransferService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_FeeBarterService, Dalrilin.Valas.BLL.InternationalTrans.Trx_FeeBarterService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_CurrencyConversionService, Dalrilin.Valas.BLL.InternationalTrans.Trx_CurrencyConversionService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RcAmountRealService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RcAmountRealService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // The fee service belongs to the LocalTransaction namespace even though it sits in the
            // international block. Placement among these lines has no effect on resolution.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxFeeService, Dalrilin.Valas.BLL.LocalTransaction.TrxFeeService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceExecutionYYService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceExecutionYYService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceExecutionRequestService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceExecutionRequestService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );
            
            // The local task assignment service pairs with the local task assignment repositories
            // registered after the international repository block.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrx_Local_TaskAssignmentService, Dalrilin.Valas.BLL.LocalTransaction.Trx_Local_TaskAssignmentService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_RemitanceSlipService, Dalrilin.Valas.BLL.InternationalTrans.Trx_RemitanceSlipService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // The international-transaction repositories are plain transient mappings written with
            // their full namespaces.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_International_TaskAssignmentRepository, Dalrilin.Valas.DAL.InternationalTrans.Trx_International_TaskAssignmentRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_CheckIn_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_CheckIn_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_CheckIn_D_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_CheckIn_D_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_Overseas_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Overseas_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_Overseas_BC_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Overseas_BC_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_BC_Execution_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_BC_Execution_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_OverseasD_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_OverseasD_Repository>();
            // ITrx_ChangeRate_Repository resolves to Trx_Overseas_ChangeRate_Repository, a class
            // whose name carries an extra segment.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_ChangeRate_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Overseas_ChangeRate_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_Remitance_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Remitance_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RemitanceD_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_RemitanceD_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RemitanceExecution_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_RemitanceExecution_Repository>();
            // The interface uses Countries and the class uses Country. Callers ask for the
            // interface name exactly as written.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_International_TaskAssignment_CountriesRepository, Dalrilin.Valas.DAL.InternationalTrans.Trx_International_TaskAssignment_CountryRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_International_TransferRepository, Dalrilin.Valas.DAL.InternationalTrans.Trx_International_Transfer_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITaskAssignment_RouteRepository, Dalrilin.Valas.DAL.InternationalTrans.TaskAssignment_RouteRepository>();   
            
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_FeeBarter_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_FeeBarter_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_CurrencyConversion_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_CurrencyConversion_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RcAmountReal_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_RcAmountReal_Repository>();
            // The fee repository for local transactions is mapped alongside the international ones
            // and backs TrxFeeService above.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrxFeeRepository, Dalrilin.Valas.DAL.LocalTransaction.TrxFeeRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RemitanceExecution_YY_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_RemitanceExecution_YY_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_Remitance_Request_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Remitance_Request_Repository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_Remitance_Slip_Repository, Dalrilin.Valas.DAL.InternationalTrans.Trx_Remitance_Slip_Repository>();

            // The local task assignment repository and its city repository are separate transient
            // mappings.
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrx_Local_TaskAssignmentRepository, Dalrilin.Valas.DAL.LocalTransaction.Trx_Local_TaskAssignmentRepository>();
            container.RegisterType<Dalrilin.Valas.DAL.Interface.LocalTransaction.ITrx_Local_TaskAssignment_CityRepository, Dalrilin.Valas.DAL.LocalTransaction.Trx_Local_TaskAssignment_CityRepository>();

            // The local-transaction service block starts here. Every service gets the same
            // interface interceptor and exception logging behavior, and each resolve returns a new
            // proxy.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPettyCashService, Dalrilin.Valas.BLL.LocalTransaction.PettyCashService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPettyCashRetRequestService, Dalrilin.Valas.BLL.LocalTransaction.PettyCashRetRequestService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPettyCashDService, Dalrilin.Valas.BLL.LocalTransaction.PettyCashDService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The local transaction service and its reference-transaction and invoice services are
            // independent registrations, each with its own interception settings.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ILocalTransactionService, Dalrilin.Valas.BLL.LocalTransaction.LocalTransactionService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ILocalTransactionRefTransService, Dalrilin.Valas.BLL.LocalTransaction.LocalTransactionRefTransService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ILocalTransactionInvoiceService, Dalrilin.Valas.BLL.LocalTransaction.LocalTransactionInvoiceService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxStockInvoiceService, Dalrilin.Valas.BLL.LocalTransaction.TrxStockInvoiceService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxTransferInvoiceService, Dalrilin.Valas.BLL.LocalTransaction.TrxTransferInvoiceService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The ticketing service is mapped only here. Its repository is registered earlier,
            // among the local-transaction repositories.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxTicketingService, Dalrilin.Valas.BLL.LocalTransaction.TrxTicketingService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The bank-note drop, sent/receive, adjustment, lent and office-transfer services
            // mirror the repository groups of the same names registered earlier.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNDropService, Dalrilin.Valas.BLL.LocalTransaction.BNDropService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNDropStatusService, Dalrilin.Valas.BLL.LocalTransaction.BNDropStatusService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNSentReceiveDService, Dalrilin.Valas.BLL.LocalTransaction.BNSentReceiveDService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNSentReceiveService, Dalrilin.Valas.BLL.LocalTransaction.BNSentReceiveService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNSentReceiveStatusService, Dalrilin.Valas.BLL.LocalTransaction.BNSentReceiveStatusService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNAdjustmentService, Dalrilin.Valas.BLL.LocalTransaction.BNAdjustmentService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNLentService, Dalrilin.Valas.BLL.LocalTransaction.BNLentService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNLentStatusService, Dalrilin.Valas.BLL.LocalTransaction.BNLentStatusService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNOfcTransService, Dalrilin.Valas.BLL.LocalTransaction.BNOfcTransService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNOfcTransDService, Dalrilin.Valas.BLL.LocalTransaction.BNOfcTransDService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNOfcTransStatusService, Dalrilin.Valas.BLL.LocalTransaction.BNOfcTransStatusService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IMutasiBankAccService, Dalrilin.Valas.BLL.LocalTransaction.MutasiBankAccService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // ILockingLimitService maps onto LockingLimitService. These names drop the segments
            // that the Locking_Limit_Use repository names keep.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ILockingLimitService, Dalrilin.Valas.BLL.LocalTransaction.LockingLimitService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPaymentRecvService, Dalrilin.Valas.BLL.LocalTransaction.PaymentRecvService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPaymentRecvDService, Dalrilin.Valas.BLL.LocalTransaction.PaymentRecvDService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IPaymentOrderService, Dalrilin.Valas.BLL.LocalTransaction.PaymentOrderService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The cash drawer and cash perkiraan services are intercepted like the rest. Their
            // repositories are registered in the plain section earlier.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ICashDrawerService, Dalrilin.Valas.BLL.LocalTransaction.CashDrawerService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ICashPerkiraanService, Dalrilin.Valas.BLL.LocalTransaction.CashPerkiraanService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ISummaryValas_OfficeGrossProfitService, Dalrilin.Valas.BLL.LocalTransaction.SummaryValas_OfficeGrossProfitService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // Trx_M_Local_Service keeps the underscored naming of its repositories. Only the D
            // repository has no service mapping of its own here.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrx_M_Local_Service, Dalrilin.Valas.BLL.LocalTransaction.Trx_M_Local_Service>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxMiscAdjustmentService, Dalrilin.Valas.BLL.LocalTransaction.TrxMiscAdjustmentService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITransferBalancePostingService, Dalrilin.Valas.BLL.LocalTransaction.TransferBalancePostingService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The end-of-day gross profit, simulation, kurs and quota services come next, each a
            // transient intercepted mapping.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IEODGrossProfitService, Dalrilin.Valas.BLL.LocalTransaction.EODGrossProfitService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IEODHPSimulasiService, Dalrilin.Valas.BLL.LocalTransaction.EODHPSimulasiService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IEODKursService, Dalrilin.Valas.BLL.LocalTransaction.EODKursService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IKuotaValasService, Dalrilin.Valas.BLL.LocalTransaction.KuotaValasService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The reporting-issue header service is a general service registered among the Valas
            // ones. Its repository mapping sits in the application-management group earlier.
            container.RegisterType<Dalrilin.BLL.Interface.General.IReportingIssueHService, Dalrilin.BLL.General.ReportingIssueHService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNDropRequestRejectService, Dalrilin.Valas.BLL.LocalTransaction.BNDropRequestRejectService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBNDropReceiveHistoryService, Dalrilin.Valas.BLL.LocalTransaction.BNDropReceiveHistoryService>(
                new Interceptor<InterfaceInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                );

            // Trx_StockDService is an international-transaction service whose repository,
            // ITrx_StockD_Repository, is mapped among the local-transaction repositories.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.InternationalTrans.ITrx_StockDService, Dalrilin.Valas.BLL.InternationalTrans.Trx_StockDService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // IBK_JournalBBService is implemented by BK_JournalBBService. The repository
            // interfaces for the journals are spelled without the underscore.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.IBK_JournalBBService, Dalrilin.Valas.BLL.LocalTransaction.BK_JournalBBService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );

            // The final registration. When this method returns, the container is complete and the
            // Lazy factory hands it back as the shared instance.
            container.RegisterType<Dalrilin.Valas.BLL.Interface.LocalTransaction.ITrxChecklistService, Dalrilin.Valas.BLL.LocalTransaction.TrxChecklistService>(
                 new Interceptor<InterfaceInterceptor>(),
                 new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior<ExceptionLoggingInterceptionBehavior>()
                 );
        }
    }
}
