// Stand-in for the unserved Unity Interception package: the registration members that ask for
// interception (Interceptor<InterfaceInterceptor>, InterceptionBehavior<T>) and the interface
// interceptor, whose proxies Castle DynamicProxy makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;
using Unity.Injection;
using Unity.Policy;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Intercepts the registered interface through a proxy of that interface only.
    /// </summary>
    public class InterfaceInterceptor
    {
        private static readonly ProxyGenerator generator = new ProxyGenerator();

        internal object CreateProxy(Type interfaceType, object target, IInterceptionBehavior[] behaviors)
        {
            var additionalInterfaces = behaviors.SelectMany(b => b.GetRequiredInterfaces())
                .Where(t => t != interfaceType).Distinct().ToArray();
            return generator.CreateInterfaceProxyWithTarget(interfaceType, additionalInterfaces, target,
                new BehaviorPipeline(behaviors));
        }
    }

    /// <summary>
    /// Registration member: objects resolved through this registration are intercepted by a
    /// TInterceptor.
    /// </summary>
    public class Interceptor<TInterceptor> : InjectionMember where TInterceptor : InterfaceInterceptor, new()
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            InterceptionPolicy.Of(policies).Interceptor = new TInterceptor();
        }
    }

    /// <summary>
    /// Registration member: calls through the proxy pass a TBehavior, resolved from the container
    /// each time the registration is resolved; behaviours run in the order they are registered.
    /// </summary>
    public class InterceptionBehavior<TBehavior> : InjectionMember where TBehavior : IInterceptionBehavior
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            InterceptionPolicy.Of(policies).BehaviorTypes.Add(typeof(TBehavior));
        }
    }

    /// <summary>
    /// What one registration's members asked for, kept on the registration.
    /// </summary>
    internal class InterceptionPolicy
    {
        public InterfaceInterceptor Interceptor;
        public readonly List<Type> BehaviorTypes = new List<Type>();

        public static InterceptionPolicy Of(IPolicySet policies)
        {
            var policy = policies.Get(typeof(InterceptionPolicy)) as InterceptionPolicy;
            if (policy == null)
            {
                policy = new InterceptionPolicy();
                policies.Set(typeof(InterceptionPolicy), policy);
            }
            return policy;
        }
    }

    /// <summary>
    /// Runs a proxied call through the behaviours and, after the last, on the target. An exception
    /// in the outcome is thrown to the caller as it was, with its own stack trace.
    /// </summary>
    internal class BehaviorPipeline : IInterceptor
    {
        private readonly IInterceptionBehavior[] behaviors;

        public BehaviorPipeline(IInterceptionBehavior[] behaviors)
        {
            this.behaviors = behaviors;
        }

        public void Intercept(IInvocation invocation)
        {
            int next = 0;
            GetNextInterceptionBehaviorDelegate getNext = null;
            getNext = () => next < behaviors.Length
                ? behaviors[next++].Invoke
                : (InvokeInterceptionBehaviorDelegate)InvokeTarget;

            IMethodReturn result = getNext()(new MethodInvocation(invocation), getNext);
            if (result.Exception != null)
            {
                ExceptionDispatchInfo.Capture(result.Exception).Throw();
            }
            invocation.ReturnValue = result.ReturnValue;
        }

        private static IMethodReturn InvokeTarget(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            var invocation = ((MethodInvocation)input).Invocation;
            try
            {
                invocation.Proceed();
                return new MethodReturn { ReturnValue = invocation.ReturnValue };
            }
            catch (Exception ex)
            {
                return new MethodReturn { Exception = ex };
            }
        }

        private class MethodInvocation : IMethodInvocation
        {
            public MethodInvocation(IInvocation invocation)
            {
                Invocation = invocation;
            }

            public IInvocation Invocation { get; }

            public System.Reflection.MethodBase MethodBase => Invocation.Method;

            public object Target => Invocation.InvocationTarget;
        }

        private class MethodReturn : IMethodReturn
        {
            public object ReturnValue { get; set; }

            public Exception Exception { get; set; }
        }
    }
}
