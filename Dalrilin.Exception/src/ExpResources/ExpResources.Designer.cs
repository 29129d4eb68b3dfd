using System.Resources;

namespace ExpResources
{
    /// <summary>
    /// Accessor of ExpResources.resx: the user messages of CustomException, keyed by the
    /// ExceptionType and SQLExceptionType member names.
    /// </summary>
    public class ExpResources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ExpResources.ExpResources", typeof(ExpResources).Assembly);
                return resourceMan;
            }
        }

    }
}
