/*
 * Runs the library once on two command-line arguments, a text and a C# expression, and prints each
 * result: Base64 encoding, key-based AES encryption, salted password hashing, expression
 * evaluation and a tag wrapper. Only the expression step is guarded, so a missing argument or a
 * malformed configured key stops the program.
 */
using System;

namespace PELTANIX.Common.Utilities.Example
{
    /// <summary>The example program of the library</summary>
    public static class Program
    {
        /// <summary>Runs each job of the library on the text and the expression given.</summary>
        /// <param name="args">The text and a C# expression.</param>
        public static void Main(string[] args)
        {
            string text = args[0];
            string expression = args[1];

            string encoded = SecurityHelper.Encrypt(text);
            Console.WriteLine("Encoded: {0}", encoded);
            Console.WriteLine("Decoded: {0}", SecurityHelper.Decrypt(encoded, false));

            // The configured value must be in the library's key format: an encoded key, separator
            // and init vector. Otherwise Encrypt throws.
            string key = UtilityHelper.GetConfigValue("EncryptionKey");
            string encrypted = SecurityHelper.Encrypt(text, key);
            Console.WriteLine("Encrypted: {0}", encrypted);
            Console.WriteLine("Decrypted: {0}", SecurityHelper.Decrypt(encrypted, key));

            string hash = SecurityHelper.HashPassword(text);
            Console.WriteLine("Hash: {0}", hash);
            Console.WriteLine("Valid: {0}", SecurityHelper.ValidatePassword(text, hash));

            try
            {
                Console.WriteLine("Expression: {0}", ExpressionHelper.ExecuteExpression(expression));
            }
            catch (Exception exception)
            {
                Console.WriteLine("Expression: {0}", exception.Message);
            }

            // The opening tag is written here by hand, because disposing ContainerHelper writes
            // only the closing one.
            Console.Write("Container: <p>");
            using (new ContainerHelper(Console.Out, "p"))
            {
                Console.Write(text);
            }
            Console.WriteLine();
        }
    }
}
