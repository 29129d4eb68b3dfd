/*
 * Checks how ExceptionHandling turns SQL errors, typed exceptions and validation results into the
 * custom exception types. SQL errors are built by reflection, and each error number in the theory
 * is checked for its mapped type, its message and the kept inner exception. The other tests check
 * the user message lookup by type and that validation results pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Dalrilin.Exception;
using Xunit;

namespace Dalrilin.Tests.Platform
{
    public class ExceptionHandlingTests
    {
        /// <summary>SqlClient has no public constructor for its errors; build one with a number.</summary>
        private static SqlException SqlError(int number)
        {
            // Every constructor and method lookup below uses these flags, because the SqlClient
            // members this needs are not public.
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            var errors = (SqlErrorCollection)typeof(SqlErrorCollection).GetConstructor(any, null, Type.EmptyTypes, null).Invoke(null);
            // The SqlError constructor with the most parameters is taken; every int parameter gets
            // the error number, strings get a fixed text, other value types their default, and
            // reference types null.
            var errorCtor = typeof(SqlError).GetConstructors(any).OrderByDescending(c => c.GetParameters().Length).First();
            var args = errorCtor.GetParameters().Select(p =>
                p.ParameterType == typeof(int) ? (object)number :
                p.ParameterType == typeof(string) ? "test" :
                p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            var error = (SqlError)errorCtor.Invoke(args);
            typeof(SqlErrorCollection).GetMethod("Add", any).Invoke(errors, new object[] { error });
            // The CreateException overload with the fewest parameters is used; it is given the
            // built error collection, the fixed text for any string, and defaults for the rest.
            var create = typeof(SqlException).GetMethods(any).Where(m => m.Name == "CreateException")
                .OrderBy(m => m.GetParameters().Length).First();
            var createArgs = create.GetParameters().Select(p =>
                p.ParameterType == typeof(SqlErrorCollection) ? errors :
                p.ParameterType == typeof(string) ? "11.0.0" :
                p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            return (SqlException)create.Invoke(null, createArgs);
        }

        [Theory]
        [InlineData(-1, "ConnectionFailed", "Connection to DB failed")]
        [InlineData(2601, "DuplicateKey", "Unique Constraint violation")]
        [InlineData(2627, "DuplicateKey", "Primary Key violation")]
        [InlineData(547, "SqlException", "SQL Exception occured, see the inner exception for detail")]
        public void HandleSQLException_maps_the_error_number_and_keeps_the_inner_exception(int number, string type, string message)
        {
            var sqlEx = SqlError(number);
            // SqlException.Number reads the first error in the collection, so this confirms the
            // built error carries the number.
            Assert.Equal(number, sqlEx.Number);

            CustomException handled = ExceptionHandling.HandleSQLException(sqlEx);

            Assert.Equal(type, handled.ExceptionType);
            Assert.Equal(message, handled.Message);
            Assert.Same(sqlEx, handled.InnerException);
        }

        [Fact]
        public void CustomException_reads_its_user_message_by_type_name()
        {
            var duplicate = new CustomException(SQLExceptionType.DuplicateKey, "m", null);
            var known = ExceptionHandling.HandleException(ExceptionType.TaskNotFound, "m", null);
            var unknown = new CustomException((ExceptionType)99, "m", null);

            Assert.Equal("The data already exists.", duplicate.CustomMessage);
            Assert.Equal("The task was not found.", known.CustomMessage);
            // 99 is not a named member of ExceptionType, so its name is the number itself, and the
            // message falls back to that name in double brackets.
            Assert.Equal("[[99]]", unknown.CustomMessage);
        }

        [Fact]
        public void HandleBusinessValidation_keeps_the_validation_results()
        {
            var results = new List<ValidationResult> { new ValidationResult("Code exists", new[] { "Code" }) };

            ModelValidationCustomException ex = ExceptionHandling.HandleBusinessValidation(results);

            // The very list passed in is kept, not a copy.
            Assert.Same(results, ex.ValidationErrors);
            Assert.Equal("Code exists", ex.ValidationErrors.Single().ErrorMessage);
        }
    }
}
