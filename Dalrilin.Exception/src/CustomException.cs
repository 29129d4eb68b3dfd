/*
 * Builds an exception whose CustomMessage comes from a resource table keyed by the name of an enum
 * value, either a general ExceptionType or an SQLExceptionType. The caller's message and inner
 * exception go to the base exception unchanged. The enum name is kept as a string in ExceptionType
 * so callers can branch on it without knowing which enum produced it.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Dalrilin.Exception
{
    /// <remarks>
    /// For guidelines regarding the creation of new exception types, see
    ///    http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpgenref/html/cpconerrorraisinghandlingguidelines.asp
    /// and
    ///    http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dncscol/html/csharp07192001.asp
    /// </remarks>
    [Serializable]
    public class CustomException : System.Exception, ISerializable
    {
        private string _custMessage;
        private string _exceptionType;

        public string CustomMessage
        {
            get { return _custMessage; }
            private set
            {
                _custMessage = value;
            }
        }

        public string ExceptionType
        {
            get { return _exceptionType.ToString(); }
            private set { _exceptionType = value; }
        }

        /// <summary>
        /// Kept private so every instance is made through a constructor that sets both the resource
        /// message and the type name.
        /// </summary>
        private CustomException()
        {
        }


        public CustomException(ExceptionType exType, string message, System.Exception innerException) : base(message, innerException)
        {
            // GetString returns null for a missing key, so the fallback applies; for example,
            // TaskNotFound with no resource entry gives "[[TaskNotFound]]".
            CustomMessage = ExpResources.ExpResources.ResourceManager.GetString(exType.ToString()) ?? $"[[{exType.ToString()}]]";
            this.ExceptionType = exType.ToString();
        }

        public CustomException(SQLExceptionType sqlexType, string message, System.Exception innerException) : base(message, innerException)
        {
            // Same lookup as the general constructor, but keyed by the SQL enum name, so a missing
            // DuplicateKey resource gives "[[DuplicateKey]]".
            CustomMessage = ExpResources.ExpResources.ResourceManager.GetString(sqlexType.ToString()) ?? $"[[{sqlexType.ToString()}]]";
            this.ExceptionType = sqlexType.ToString();
        }

        #region Serialization
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base exception state is written here.
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
