/*
 * Checks SecurityHelper against the framework's own Base64, AES and SHA-512, rebuilding each
 * expected value independently. A 32-byte key (bytes 0 to 31, so AES-256) and a 16-byte init
 * vector are Base64-encoded and joined by the library's separator. The result is encoded once more
 * into Key, which the encryption tests share. The hashing tests split a hash into salt and digest
 * and recompute the digest.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace PELTANIX.Common.Utilities.Tests
{
    /// <summary>Tests of the SecurityHelper class</summary>
    public class SecurityHelperTests
    {
        /// <summary>The AES key bytes of the tests</summary>
        private static readonly byte[] KeyBytes = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
        /// <summary>The AES init vector bytes of the tests</summary>
        private static readonly byte[] InitVectorBytes = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
        /// <summary>The key in the library's format: the encoded "key#[(%I&amp;V}>$vector"</summary>
        private static readonly string Key = SecurityHelper.Encrypt(
            Convert.ToBase64String(KeyBytes) + @"#[(%I&V}>$" + Convert.ToBase64String(InitVectorBytes));

        /// <summary>
        /// The three texts are 21, 23 and 22 UTF-8 bytes long (ü takes two), so their Base64 forms
        /// end in zero, one and two padding characters.
        /// </summary>
        [Theory]
        [InlineData("Tags <p>?</p> ümore>")]
        [InlineData("Tags <p>?</p> ümore>>>")]
        [InlineData("Tags <p>?</p> ümore>>")]
        public void EncodingIsStandardBase64AndDecodesBackForEachPadding(string text)
        {
            string encoded = SecurityHelper.Encrypt(text);

            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)), encoded);
            Assert.Equal(text, SecurityHelper.Decrypt(encoded, false));
            Assert.Equal(text, SecurityHelper.Decrypt(encoded, true));
        }

        [Fact]
        public void EmptyTextStaysEmpty()
        {
            Assert.Equal(string.Empty, SecurityHelper.Encrypt(string.Empty));
            Assert.Equal(string.Empty, SecurityHelper.Decrypt(string.Empty, false));
            Assert.Equal(string.Empty, SecurityHelper.Encrypt(string.Empty, Key));
            Assert.Equal(string.Empty, SecurityHelper.Decrypt(string.Empty, Key));
        }

        [Fact]
        public void KeyEncryptionIsAesCbcAndDecryptsBackWhole()
        {
            // Spans several 16-byte blocks, so losing any block on decryption would fail the last
            // check.
            string plainText = "A text of several AES blocks, to be read back whole: ümlaut and all.";

            string cipherText = SecurityHelper.Encrypt(plainText, Key);

            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (var aes = Aes.Create())
            {
                // Aes.Create defaults to CBC with PKCS7 padding, so a match shows the library uses
                // that mode with the key and vector packed in Key.
                Assert.Equal(Convert.ToBase64String(aes.CreateEncryptor(KeyBytes, InitVectorBytes)
                    .TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length)), cipherText);
            }
            Assert.Equal(plainText, SecurityHelper.Decrypt(cipherText, Key));
        }

        [Fact]
        public void KeyWithoutSeparatorThrows()
        {
            // Only the key part is encoded here, with no separator or vector.
            string key = SecurityHelper.Encrypt(Convert.ToBase64String(KeyBytes));

            Assert.Throws<ArgumentOutOfRangeException>(() => SecurityHelper.Encrypt("text", key));
            Assert.Throws<ArgumentOutOfRangeException>(() => SecurityHelper.Decrypt("dGV4dA==", key));
        }

        [Fact]
        public void HashIsSaltAndSha512AndValidatesOnlyThePassword()
        {
            string hash = SecurityHelper.HashPassword("secret");

            // 192 hex digits: a 64-digit salt followed by the 128 digits of a 64-byte SHA-512
            // digest.
            Assert.Matches("^[0-9a-f]{192}$", hash);
            using (var sha512 = SHA512.Create())
            {
                // The digest covers the UTF-8 bytes of the salt text followed by the password.
                byte[] expected = sha512.ComputeHash(Encoding.UTF8.GetBytes(hash.Substring(0, 64) + "secret"));
                Assert.Equal(BitConverter.ToString(expected).Replace("-", "").ToLowerInvariant(), hash.Substring(64));
            }
            Assert.True(SecurityHelper.ValidatePassword("secret", hash));
            Assert.False(SecurityHelper.ValidatePassword("Secret", hash));
            // A second hash of the same password differs, so the salt changes between calls.
            Assert.NotEqual(hash, SecurityHelper.HashPassword("secret"));
        }

        [Fact]
        public void HashOfAnotherLengthThrows()
        {
            // A stored hash of the wrong length throws rather than returning false.
            var exception = Assert.Throws<ArgumentException>(() => SecurityHelper.ValidatePassword("secret", "abc"));
            Assert.Equal("Verification failed. Please verify the data.", exception.Message);
        }
    }
}
