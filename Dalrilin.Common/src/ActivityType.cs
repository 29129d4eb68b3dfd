namespace Dalrilin.Common
{
    /// <summary>
    /// The activity a page request performs. Apart from None, each name is the FeatureName of a
    /// form feature (RefFormFeature) that a role must be granted.
    /// </summary>
    public enum ActivityType
    {
        None = 0,
        CREATE = 1,
        READ = 2,
        UPDATE = 3,
        DELETE = 4
    }
}
