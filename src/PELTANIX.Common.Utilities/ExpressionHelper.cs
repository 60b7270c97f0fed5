/*
 * Compiles a caller-supplied C# expression at run time and returns its value as text.
 * ExecuteExpression passes the expression to GetSourceCodeCriteria, which wraps it as the return
 * value of a generated class's method. It then compiles that source in memory with CodeDOM,
 * creates the generated class by reflection and invokes the method. Any compiler diagnostic raises
 * a general exception, and a null value becomes an empty string.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace PELTANIX.Common.Utilities
{
    /// <summary>The ExpressionHelper Helper class</summary>
    public static class ExpressionHelper
    {
        /// <summary>Executes the expression.</summary>
        /// <param name="expression">The expression.</param>
        /// <returns>The output</returns>
        /// <exception cref="System.Exception">Error compiling code expression...</exception>
        public static string ExecuteExpression(string expression)
        {
            var csharpCodeProvider = new CSharpCodeProvider();

            var compilerParameters = new CompilerParameters();
            {
                compilerParameters.GenerateExecutable = false;
                compilerParameters.GenerateInMemory = true;
                compilerParameters.IncludeDebugInformation = false;

                string commonUtilityAssemblyDirectory =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // References this utility assembly's own DLL, found by its name in the directory
                // it was loaded from, so expression code can use its types.
                compilerParameters.ReferencedAssemblies.Add(Path.Combine(commonUtilityAssemblyDirectory,
                    string.Format("{0}.dll", Assembly.GetExecutingAssembly().GetName().Name)
                    ));
            }

            var compilerResults = csharpCodeProvider.CompileAssemblyFromSource(compilerParameters, GetSourceCodeCriteria(expression));

            // Errors can also hold warnings, so any entry at all leads to the exception below.
            if (compilerResults.Errors.Count == 0)
            {
                // This name must match the namespace and class that GetSourceCodeCriteria emits,
                // or CreateInstance finds nothing.
                object executableObject = compilerResults.CompiledAssembly.CreateInstance("PELTANIX.Common.Utilities.Expression.ExpressionHelper");
                object result = executableObject.GetType().GetMethod("ExecuteExpression").Invoke(executableObject, null);

                if (result != null)
                {
                    return result.ToString();
                }

                // A null value from the expression comes back as an empty string, not null.
                return string.Empty;
            }
            throw new Exception("Error compiling code expression...");
        }

        /// <summary>Gets the source code criteria of the expression to be executed</summary>
        /// <param name="expression">The expression.</param>
        /// <returns>The source code.</returns>
        private static string GetSourceCodeCriteria(string expression)
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(" using System;");
            stringBuilder.AppendLine(" using System.Text;");
            stringBuilder.AppendLine(" using System.Collections.Generic;");
            stringBuilder.AppendLine(" using System.Collections;");

            stringBuilder.AppendLine(" namespace PELTANIX.Common.Utilities.Expression");
            stringBuilder.AppendLine(" {");
            stringBuilder.AppendLine("   public class ExpressionHelper");
            stringBuilder.AppendLine("   {");

            stringBuilder.AppendLine("     public object ExecuteExpression()");
            stringBuilder.AppendLine("     {");
            // The text goes in verbatim after return, so it must be one C# expression: "1 + 2"
            // gives "return 1 + 2;", which is boxed as object and comes back as "3".
            stringBuilder.AppendFormat("     return {0};", expression).AppendLine();
            stringBuilder.AppendLine("     }");

            stringBuilder.AppendLine("   }");
            stringBuilder.AppendLine(" }");

            return stringBuilder.ToString();
        }
    }
}
