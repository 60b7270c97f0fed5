/*
 * Checks that ExpressionHelper compiles a C# expression, runs it and returns the result as text,
 * and that a syntax error surfaces as a plain Exception with a fixed message.
 */
using System;
using Xunit;

namespace PELTANIX.Common.Utilities.Tests
{
    /// <summary>Tests of the ExpressionHelper class</summary>
    public class ExpressionHelperTests
    {
        [Theory]
        [InlineData("6 * 7", "42")]
        [InlineData("UtilityHelper.GetValidString(null, \"from the library\")", "from the library")]
        [InlineData("null", "")]
        public void ExpressionIsCompiledAndRun(string expression, string expected)
        {
            // For the expression null the result is an empty string, not null.
            Assert.Equal(expected, ExpressionHelper.ExecuteExpression(expression));
        }

        [Fact]
        public void ExpressionThatDoesNotCompileThrows()
        {
            var exception = Assert.Throws<Exception>(() => ExpressionHelper.ExecuteExpression("6 *"));
            Assert.Equal("Error compiling code expression...", exception.Message);
        }
    }
}
