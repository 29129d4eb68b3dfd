/*
 * Wraps a list of validation results in a ModelValidationCustomException with an empty message and
 * no inner exception, returning it for the caller to throw.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Exception
{
    public partial class ExceptionHandling
    {
        public static ModelValidationCustomException HandleBusinessValidation(List<ValidationResult> valErrors)
        {
            return new ModelValidationCustomException("", null, valErrors);
        }
    }
}
