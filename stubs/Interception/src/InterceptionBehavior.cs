// Stand-in for the unserved Unity Interception package: the behaviour types a behaviour such as
// Dalrilin.Logging.ExceptionLoggingInterceptionBehavior implements, in the package's namespace and shape.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// One step of the pipeline a proxied call passes through.
    /// </summary>
    public interface IInterceptionBehavior
    {
        /// <summary>
        /// Handles the call; getNext()(input, getNext) passes it on to the next behaviour and, after
        /// the last one, to the target.
        /// </summary>
        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

        /// <summary>
        /// Interfaces the proxy must implement besides the intercepted one.
        /// </summary>
        IEnumerable<Type> GetRequiredInterfaces();

        /// <summary>
        /// False leaves the behaviour out of the pipeline.
        /// </summary>
        bool WillExecute { get; }
    }

    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    /// <summary>
    /// The call made through the proxy.
    /// </summary>
    public interface IMethodInvocation
    {
        /// <summary>
        /// The interface method called.
        /// </summary>
        MethodBase MethodBase { get; }

        /// <summary>
        /// The object the proxy wraps.
        /// </summary>
        object Target { get; }
    }

    /// <summary>
    /// The outcome of a call: its return value, or the exception it threw.
    /// </summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }

        /// <summary>
        /// Not null when the call threw; the proxy then throws it to the caller.
        /// </summary>
        Exception Exception { get; set; }
    }
}
