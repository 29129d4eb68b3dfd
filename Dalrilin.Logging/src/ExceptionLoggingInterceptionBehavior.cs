using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Dalrilin.Logging
{
    /// <summary>
    /// Logs the exception a service call throws, naming the service method, and lets it reach the
    /// caller unchanged; normal returns pass through.
    /// </summary>
    public class ExceptionLoggingInterceptionBehavior : IInterceptionBehavior
    {
        private readonly ILogger m_logger;

        public ExceptionLoggingInterceptionBehavior(ILogger logger)
        {
            m_logger = logger;
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            IMethodReturn result = getNext()(input, getNext);
            if (result.Exception != null)
            {
                m_logger.Error(string.Format("{0}.{1} failed: {2}", input.MethodBase.DeclaringType.FullName,
                    input.MethodBase.Name, result.Exception.Message), result.Exception);
            }
            return result;
        }

        public IEnumerable<Type> GetRequiredInterfaces()
        {
            return Type.EmptyTypes;
        }

        public bool WillExecute
        {
            get { return true; }
        }
    }
}
