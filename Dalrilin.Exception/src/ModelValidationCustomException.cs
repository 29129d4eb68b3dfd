/*
 * Exception that carries a set of validation results along with the usual message and inner
 * exception. Constructors that take no results leave ValidationErrors null, so readers must check
 * for null before enumerating. The collection passed in is stored as given, not copied, so later
 * changes to it show through the property. Custom serialization only calls the base
 * implementation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Dalrilin.Exception
{
    [Serializable]
    public class ModelValidationCustomException : System.Exception, ISerializable
    {
        private readonly IEnumerable<ValidationResult> _validationErrors;

        public ModelValidationCustomException()
        { }

        public ModelValidationCustomException(string message)
            : base(message)
        { }

        public ModelValidationCustomException(string message, System.Exception innerException)
            : base(message, innerException)
        { }

        public ModelValidationCustomException(string message, System.Exception innerException, IEnumerable<ValidationResult> validationErrors)
            : base(message, innerException)
        {
            _validationErrors = validationErrors;
        }

        public ModelValidationCustomException(string message, IEnumerable<ValidationResult> validationErrors)
            : base(message)
        {
            _validationErrors = validationErrors;
        }

        /// <summary>
        /// Read-only, with no setter; the results can only be supplied through a constructor.
        /// </summary>
        public IEnumerable<ValidationResult> ValidationErrors { get { return _validationErrors; } }

        #region Serialization


        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
