// Stand-in for the unserved Unity Interception package: the container extension that makes the
// Interceptor and InterceptionBehavior members of a registration take effect on Unity 5.
using System.Linq;
using Castle.DynamicProxy;
using Unity.Builder;
using Unity.Extension;
using Unity.Strategies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Adds the build step that wraps each object resolved through an intercepted registration in
    /// its proxy. Without it a registration's Interceptor and InterceptionBehavior members do nothing.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        protected override void Initialize()
        {
            // Setup is the first stage, so its PostBuildUp runs last: after the lifetime manager
            // has kept the object itself, and also when the lifetime manager already held it.
            Context.Strategies.Add(new InterceptionStrategy(), UnityBuildStage.Setup);
        }
    }

    /// <summary>
    /// Replaces the object built for an intercepted interface registration by a proxy of that
    /// interface whose calls pass through the registration's behaviours, resolved from the container.
    /// </summary>
    internal class InterceptionStrategy : BuilderStrategy
    {
        public override void PostBuildUp(ref BuilderContext context)
        {
            var policy = context.Registration?.Get(typeof(InterceptionPolicy)) as InterceptionPolicy;
            if (policy?.Interceptor == null || context.Existing == null || !context.RegistrationType.IsInterface
                || context.Existing is IProxyTargetAccessor)
            {
                return;
            }

            var behaviors = new IInterceptionBehavior[policy.BehaviorTypes.Count];
            for (int i = 0; i < behaviors.Length; i++)
            {
                behaviors[i] = (IInterceptionBehavior)context.Resolve(policy.BehaviorTypes[i], null);
            }
            context.Existing = policy.Interceptor.CreateProxy(context.RegistrationType, context.Existing,
                behaviors.Where(b => b.WillExecute).ToArray());
        }
    }
}
