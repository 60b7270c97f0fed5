using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PELTANIX.Common.Utilities
{
    /// <summary>
    /// The Encryption Helper
    /// </summary>
    public static class SecurityHelper
    {
        /// <summary>Encrypts the specified string</summary>
        /// <param name="strToEncode">The string to encode.</param>
        /// <returns>The encrypted string</returns>
        public static string Encrypt(string strToEncode)
        {
            //if the string to encode is empty then return the same
            if (strToEncode == string.Empty)
            {
                // An empty string is returned unchanged. A null input fails in GetBytes below and
                // reaches the catch, which returns an empty string.
                return strToEncode;
            }
            byte[] B64 = new byte[64];

            string pRetVal = string.Empty;

            try
            {
                //Need to do this only if the byte is empty
                if (B64[0] == 0)
                {
                    // These loops fill the standard Base64 alphabet: A-Z at indexes 0-25, a-z at
                    // 26-51 and digits at 52-61, followed by '+' and '/' at 62 and 63.
                    for (long I = 0; I <= 25; ++I)
                        B64[Convert.ToInt32(I)] = (byte)(65 + I);

                    for (long I = 0; I <= 25; ++I)
                        B64[Convert.ToInt32(I + 26)] = (byte)(97 + I);

                    for (long I = 0; I <= 9; ++I)
                        B64[Convert.ToInt32(I + 52)] = (byte)(48 + I);

                    B64[62] = 43;
                    B64[63] = 47;
                }

                byte[] outByteArray;
                long groupBits;
                Encoding encAscii = Encoding.ASCII;
                Encoding encUTF = Encoding.UTF8;

                var inByteArray = encUTF.GetBytes(strToEncode);

                if (inByteArray.Length % 3 == 0)
                {
                    // Each started 3-byte group needs four output characters. For example, 6 bytes
                    // give 8 characters and 5 bytes give (1 + 1) * 4 = 8.
                    outByteArray = new byte[inByteArray.Length / 3 * 4];
                }
                else
                {
                    outByteArray = new byte[(inByteArray.Length / 3 + 1) * 4];
                }

                // This loop covers only the complete 3-byte groups. The leftover bytes are handled
                // after it.
                for (long I = 0, loopTo = inByteArray.Length / 3 - 1; I <= loopTo; ++I)
                {
                    // The three bytes are packed big-endian into 24 bits. For example, 0x4D, 0x61,
                    // 0x6E becomes 0x4D616E.
                    groupBits = inByteArray[Convert.ToInt32(I * 3 + 2)] | inByteArray[Convert.ToInt32(I * 3 + 1)] * 256 | inByteArray[Convert.ToInt32(I * 3)] * 65536;

                    // Dividing by 262144 (2^18), 4096 (2^12) and 64 (2^6) shifts each masked 6-bit
                    // field down to a 0-63 index into B64.
                    outByteArray[Convert.ToInt32(I * 4)] = B64[Convert.ToInt32((groupBits & 0xFC0000) / 262144L)];
                    outByteArray[Convert.ToInt32(I * 4 + 1)] = B64[Convert.ToInt32((groupBits & 0x3F000) / 4096L)];
                    outByteArray[Convert.ToInt32(I * 4 + 2)] = B64[Convert.ToInt32((groupBits & 0xFC0) / 64L)];
                    outByteArray[Convert.ToInt32(I * 4 + 3)] = B64[Convert.ToInt32(groupBits & 0x3F)];
                }
                // One leftover byte yields two characters plus "==". Two leftover bytes yield
                // three characters plus "=".
                if (inByteArray.Length % 3 == 1)
                {
                    groupBits = inByteArray[inByteArray.Length - 1] * 65536;
                    outByteArray[outByteArray.Length - 4] = B64[Convert.ToInt32((groupBits & 0xFC0000) / 262144L)];
                    outByteArray[outByteArray.Length - 3] = B64[Convert.ToInt32((groupBits & 0x3F000) / 4096L)];
                    outByteArray[outByteArray.Length - 2] = (byte)'=';
                    outByteArray[outByteArray.Length - 1] = (byte)'=';
                }
                else if (inByteArray.Length % 3 == 2)
                {
                    groupBits = inByteArray[inByteArray.Length - 1] * 256 | inByteArray[inByteArray.Length - 2] * 65536;
                    outByteArray[outByteArray.Length - 4] = B64[Convert.ToInt32((groupBits & 0xFC0000) / 262144L)]; outByteArray[outByteArray.Length - 3] = B64[Convert.ToInt32((groupBits & 0x3F000) / 4096L)]; outByteArray[outByteArray.Length - 2] = B64[Convert.ToInt32((groupBits & 0xFC0) / 64L)]; outByteArray[outByteArray.Length - 1] = (byte)'=';
                }

                // The output holds only alphabet characters and '=', so decoding it as ASCII loses
                // nothing.
                pRetVal = encAscii.GetString(outByteArray);
                return pRetVal;
            }
            catch (Exception)
            {
                // Any exception yields an empty string instead of propagating. A caller cannot
                // tell a failure from empty input.
                return pRetVal;
            }
        }

        /// <summary>Decrypts the specified string</summary>
        /// <param name="strToDecode">The string to decode.</param>
        /// <param name="checkInvalidChars">if set to <c>true</c> [check invalid chars].</param>
        /// <returns>The decrypted string</returns>
        public static string Decrypt(string strToDecode, bool checkInvalidChars)
        {
            // This is a reverse lookup indexed by byte value. The value 255 marks any byte outside
            // the alphabet, including '='.
            byte[] B64 = new byte[256];
            string pRetVal = string.Empty;
            if (strToDecode == string.Empty)
            {
                return strToDecode;
            }
            try
            {
                long I;
                if (B64[0] == 0)
                {
                    // Every entry starts at 255, and then each alphabet character is mapped back
                    // to its 0-63 value.
                    for (I = 0; I <= 255; ++I)
                        B64[Convert.ToInt32(I)] = 255;
                    for (I = 0; I <= 25; ++I)
                        B64[Convert.ToInt32(I + 65)] = (byte)I;
                    for (I = 26; I <= 51; ++I)
                        B64[Convert.ToInt32(I + 71)] = (byte)I;
                    for (I = 52; I <= 61; ++I)
                        B64[Convert.ToInt32(I - 4)] = (byte)I;
                    B64[43] = 62;
                    B64[47] = 63;
                }
                Encoding encAscii = Encoding.ASCII;
                Encoding encUTF = Encoding.UTF8;
                byte[] inByteArray;

                // Surrounding whitespace is dropped before the length is used to size the output.
                strToDecode = strToDecode.Trim();
                var outByteArray = encUTF.GetBytes(strToDecode);
                // Converting from ASCII turns every byte above 127 into '?', which the lookup maps
                // to 255.
                inByteArray = Encoding.Convert(encAscii, encUTF, outByteArray);

                if (checkInvalidChars == true)
                {
                    for (I = 0; I <= 255; ++I)
                    {
                        string charText = Convert.ToChar(Convert.ToInt32(I)).ToString();
                        if ((charText.CompareTo("[A-Za-z0-9+/=]") <= 0))
                        {
                            strToDecode = strToDecode.Replace(Convert.ToChar(I), Convert.ToChar(0));
                        }
                    }
                }

                // Four characters decode to three bytes. For example, 8 characters give 6 bytes,
                // and padding is trimmed at the end.
                outByteArray = new byte[strToDecode.Length / 4 * 3];

                for (I = 0; I <= strToDecode.Length / 4 - 2; ++I)
                {
                    long groupBits = B64[inByteArray[Convert.ToInt32(I * 4 + 3)]];
                    groupBits = groupBits | B64[inByteArray[Convert.ToInt32(I * 4 + 2)]] * 64;
                    groupBits = groupBits | B64[inByteArray[Convert.ToInt32(I * 4 + 1)]] * 4096;
                    groupBits = groupBits | B64[inByteArray[Convert.ToInt32(I * 4)]] * 262144;
                    outByteArray[Convert.ToInt32(I * 3)] = (byte)((groupBits & 0xFF0000) / 65536L);
                    outByteArray[Convert.ToInt32(I * 3 + 1)] = (byte)((groupBits & 0xFF00) / 256L);
                    outByteArray[Convert.ToInt32(I * 3 + 2)] = (byte)(groupBits & 0xFF);
                }

                long lastGroupBits = 0;
                // In the last group, characters that map to 255 (the '=' padding) contribute zero
                // bits instead of 255.
                if ((B64[inByteArray[Convert.ToInt32(I * 4 + 3)]] != 255))
                {
                    lastGroupBits = B64[inByteArray[Convert.ToInt32(I * 4 + 3)]];
                }
                if ((B64[inByteArray[Convert.ToInt32(I * 4 + 2)]] != 255))
                {
                    lastGroupBits = lastGroupBits | B64[inByteArray[Convert.ToInt32(I * 4 + 2)]] * 64;
                }
                if ((B64[inByteArray[Convert.ToInt32(I * 4 + 1)]] != 255))
                {
                    lastGroupBits = lastGroupBits | B64[inByteArray[Convert.ToInt32(I * 4 + 1)]] * 4096;
                }
                if ((B64[inByteArray[Convert.ToInt32(I * 4)]] != 255))
                {
                    lastGroupBits = lastGroupBits | B64[inByteArray[Convert.ToInt32(I * 4)]] * 262144;
                }
                // Three bytes are written even for a padded group. The extra zero bytes are cut
                // off when the string is built below.
                outByteArray[Convert.ToInt32(I * 3)] = (byte)((lastGroupBits & 0xFF0000) / 65536L);
                outByteArray[Convert.ToInt32(I * 3 + 1)] = (byte)((lastGroupBits & 0xFF00) / 256L);
                outByteArray[Convert.ToInt32(I * 3 + 2)] = (byte)(lastGroupBits & 0xFF);

                // A trailing "==" drops two bytes and a single "=" drops one. For example, 8
                // characters ending in "==" give 6 - 2 = 4 bytes.
                if (inByteArray[inByteArray.Length - 2] == (byte)'=')
                {
                    pRetVal = encUTF.GetString(outByteArray, 0, outByteArray.Length - 2);
                }
                else if (inByteArray[inByteArray.Length - 1] == (byte)'=')
                {
                    pRetVal = encUTF.GetString(outByteArray, 0, outByteArray.Length - 1);
                }
                else
                {
                    pRetVal = encUTF.GetString(outByteArray);
                }
                return pRetVal;
            }
            catch
            {
                // Input shorter than four characters, null input or any other failure returns an
                // empty string.
                return pRetVal;
            }
        }

        /// <summary>Encrypts the specified plain text.</summary>
        /// <param name="plainText">The plain text.</param>
        /// <param name="key">The key.</param>
        /// <returns>encrypted text</returns>
        /// <exception cref="Exception">
        /// </exception>
        public static string Encrypt(string plainText, string key)
        {
            //if the string to encode is empty then return the same
            if (plainText == string.Empty)
            {
                // Empty plain text is returned as is, without touching the key.
                return plainText;
            }

            try
            {
                // The key is itself decoded by the Base64 Decrypt above. The result must hold a
                // Base64 AES key, the separator literal, and a Base64 IV.
                string keyAndVector = Decrypt(key, false);
                string keyVectorSeparator = @"#[(%I&V}>$";
                // The text before the first separator is the key and the text after it is the IV.
                // A missing separator makes IndexOf return -1, and Substring then throws
                // ArgumentOutOfRangeException.
                byte[] keyBytes = Convert.FromBase64String(keyAndVector.Substring(0, keyAndVector.IndexOf(keyVectorSeparator)));
                byte[] initVectorBytes =
                    Convert.FromBase64String(keyAndVector.Substring(keyAndVector.IndexOf(keyVectorSeparator) + keyVectorSeparator.Length,
                        keyAndVector.Length - (keyAndVector.IndexOf(keyVectorSeparator) + keyVectorSeparator.Length)));

                // For AES, the key must decode to 16, 24 or 32 bytes and the IV to 16 bytes.
                return Encrypt(plainText, keyBytes, initVectorBytes);
            }
            catch (Exception)
            {
                // The rethrow keeps the original stack trace. Unlike the Base64 methods, failures
                // here reach the caller.
                throw;
            }
        }

        /// <summary>Decrypts the specified cipher text.</summary>
        /// <param name="cipherText">The cipher text.</param>
        /// <param name="key">The key.</param>
        /// <returns>Decrypted text</returns>
        /// <exception cref="Exception">
        /// </exception>
        public static string Decrypt(string cipherText, string key)
        {
            //if the string to encode is empty then return the same
            if (cipherText == string.Empty)
            {
                return cipherText;
            }

            try
            {
                // This must receive the same key string that was used to encrypt. It is split
                // exactly as in Encrypt.
                string keyAndVector = Decrypt(key, false);
                string keyVectorSeparator = @"#[(%I&V}>$";
                byte[] keyBytes = Convert.FromBase64String(keyAndVector.Substring(0, keyAndVector.IndexOf(keyVectorSeparator)));
                byte[] initVectorBytes =
                    Convert.FromBase64String(keyAndVector.Substring(keyAndVector.IndexOf(keyVectorSeparator) + keyVectorSeparator.Length,
                        keyAndVector.Length -
                        (keyAndVector.IndexOf(keyVectorSeparator) + keyVectorSeparator.Length)));

                return Decrypt(cipherText, keyBytes, initVectorBytes);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Encrypts the specified plain text.</summary>
        /// <param name="plainText">The plain text.</param>
        /// <param name="keyBytes">The key bytes.</param>
        /// <param name="initVectorBytes">The init vector bytes.</param>
        /// <returns>Encrypted text</returns>
        private static string Encrypt(string plainText, byte[] keyBytes, byte[] initVectorBytes)
        {
            if (plainText == string.Empty)
            {
                return plainText;
            }

            // CBC mode is used with the provider's default PKCS7 padding, so the output is rounded
            // up to whole 16-byte blocks. For example, 20 bytes become 32 bytes, which is 44
            // Base64 characters.
            var aesProvider = new AesCryptoServiceProvider {Mode = CipherMode.CBC};
            var aesTransform = aesProvider.CreateEncryptor(keyBytes, initVectorBytes);
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, aesTransform, CryptoStreamMode.Write);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            cs.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock writes the padded last block. Reading the stream before this call
            // would miss that block.
            cs.FlushFinalBlock();
            // The bytes are taken from the MemoryStream before either stream is closed.
            byte[] cipherTextBytes = ms.ToArray();
            ms.Close();
            cs.Close();
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>Decrypts the specified cipher text.</summary>
        /// <param name="cipherText">The cipher text.</param>
        /// <param name="keyBytes">The key bytes.</param>
        /// <param name="initVectorBytes">The init vector bytes.</param>
        /// <returns>Decrypted text</returns>
        private static string Decrypt(string cipherText, byte[] keyBytes, byte[] initVectorBytes)
        {
            //if the string to encode is empty then return the same
            if (cipherText == string.Empty)
            {
                return cipherText;
            }

            // The mode, key and IV must match those used to encrypt, or decryption throws or
            // returns different bytes.
            var aesProvider = new AesCryptoServiceProvider { Mode = CipherMode.CBC };
            var aesDecryptor = aesProvider.CreateDecryptor(keyBytes, initVectorBytes);
            // A cipher text that is not valid Base64 throws FormatException here.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            var ms = new MemoryStream(cipherTextBytes);
            var cs = new CryptoStream(ms, aesDecryptor, CryptoStreamMode.Read);
            // Plain text is never longer than its cipher text, so this buffer is large enough.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cs.Read(plainTextBytes, 0, plainTextBytes.Length);
            ms.Close();
            cs.Close();
            // Only the decrypted count is turned into text. The rest of the buffer stays zero.
            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
        }

        /// <summary>Encrypts the specified plain text.</summary>
        /// <param name="plainText">The plain text.</param>
        /// <param name="passPhrase">The pass phrase.</param>
        /// <param name="saltValue">The salt value.</param>
        /// <param name="initVector">The init vector.</param>
        /// <param name="hashAlgorithm">The hash algorithm.</param>
        /// <param name="passwordIterations">The password iterations.</param>
        /// <param name="keySize">Size of the key.</param>
        /// <returns>
        /// Encrypted text
        /// </returns>
        // ReSharper disable once UnusedMember.Local
        private static string Encrypt(string plainText, string passPhrase, string saltValue, string initVector, 
            string hashAlgorithm = "SHA512", int passwordIterations = 2, int keySize = 256)
        {
            //if the string to encode is empty then return the same
            if (plainText == string.Empty)
            {
                // The same passPhrase, saltValue, initVector, hashAlgorithm, iteration count and
                // keySize must be given to the matching Decrypt.
                return plainText;
            }

            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // The initVector must be 16 ASCII characters, because Rijndael's default block size is
            // 128 bits. A keySize of 256 gives 32 key bytes.
            var saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            var password = new PasswordDeriveBytes(
                passPhrase,
                saltValueBytes,
                hashAlgorithm,
                passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize/8);

            // Create uninitialized Rijndael encryption object.
            var symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            var memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            var cryptoStream = new CryptoStream(memoryStream,
                encryptor,
                CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>Decrypts the specified cipher text.</summary>
        /// <param name="cipherText">The cipher text.</param>
        /// <param name="passPhrase">The pass phrase.</param>
        /// <param name="saltValue">The salt value.</param>
        /// <param name="initVector">The init vector.</param>
        /// <param name="hashAlgorithm">The hash algorithm.</param>
        /// <param name="passwordIterations">The password iterations.</param>
        /// <param name="keySize">Size of the key.</param>
        /// <returns>Decrypted text</returns>
        // ReSharper disable once UnusedMember.Local
        private static string Decrypt(string cipherText, string passPhrase, string saltValue, string initVector, 
            string hashAlgorithm = "SHA512", int passwordIterations = 2, int keySize = 256)
        {
            //if the string to encode is empty then return the same
            if (cipherText == string.Empty)
            {
                // Every derivation parameter must equal those used to encrypt, or the key bytes
                // differ.
                return cipherText;
            }

            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            var saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be
            // derived. This password will be generated from the specified
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            var password = new PasswordDeriveBytes(
                passPhrase,
                saltValueBytes,
                hashAlgorithm,
                passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize/8);

            // Create uninitialized Rijndael encryption object.
            var symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            var memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for encryption).
            var cryptoStream = new CryptoStream(memoryStream,
                decryptor,
                CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            var plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes,
                0,
                plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert decrypted data into a string. 
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = Encoding.UTF8.GetString(plainTextBytes,
                0,
                decryptedByteCount);

            // Return decrypted string.   
            return plainText;
        }

        /// <summary>
        /// Sha512 hash the password
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>The hashed password</returns>
        public static string HashPassword(string password)
        {
            // The salt is 64 hex characters. It is prepended to the password before hashing and
            // stored in front of the hash.
            string randomSalt = GetRandomSalt();
            string sha512Hex = Sha512Hex(randomSalt + password);
            // The stored value is 64 salt characters plus 128 SHA-512 hex characters, 192 in
            // total, which is the length ValidatePassword requires.
            return randomSalt + sha512Hex;
        }

        /// <summary>
        /// Validates the password
        /// </summary>
        /// <param name="password">The password.</param>
        /// <param name="correctHash">The correct hashed password.</param>
        /// <returns>boolean</returns>
        /// <exception cref="System.ArgumentException">Verification failed. Please verify the data.</exception>
        /// <exception cref="ArgumentException">Verification failed. Please verify the data.</exception>
        public static bool ValidatePassword(string password, string correctHash)
        {
            // Any other length throws instead of returning false. A null hash throws
            // NullReferenceException here.
            if (correctHash.Length != 192)
            {
                throw new ArgumentException("Verification failed. Please verify the data.");
            }
            // The first 64 characters are the salt. The remaining 128 are the hex digest.
            string randomSalt = correctHash.Substring(0, 64);
            string origHash = correctHash.Substring(64);
            string retHash = Sha512Hex(randomSalt + password);
            // Both strings come from BytesToHex in lowercase, so they are equal exactly when the
            // digests match.
            return String.Compare(origHash, retHash) == 0;
        }

        /// <summary>
        /// Sha512s the hexadecimal.
        /// </summary>
        /// <param name="toHash">To hash.</param>
        /// <returns>the Hex</returns>
        private static string Sha512Hex(string toHash)
        {
            using (var mySha512 = new SHA512Managed())
            {
                // The salt and password are hashed as UTF-8. Changing the encoding would stop
                // stored hashes from validating.
                byte[] bytesToHash = Encoding.UTF8.GetBytes(toHash);
                return BytesToHex(mySha512.ComputeHash(bytesToHash));
            }
        }

        /// <summary>
        /// Gets the random salt.
        /// </summary>
        /// <returns>The random salt</returns>
        private static string GetRandomSalt()
        {
            // This draws 32 random bytes from the cryptographic generator, which gives 64 hex
            // characters.
            var rngForSalt = new RNGCryptoServiceProvider();
            var salt = new byte[32];
            rngForSalt.GetBytes(salt);
            return BytesToHex(salt);
        }

        /// <summary>
        /// Byteses to hexadecimal.
        /// </summary>
        /// <param name="toConvert">To convert.</param>
        /// <returns>The hexadecimal string</returns>
        private static string BytesToHex(byte[] toConvert)
        {
            var hexString = new StringBuilder(toConvert.Length*2);
            foreach (var convertByte in toConvert)
            {
                // The "x2" format gives two lowercase digits per byte, for example 10 becomes
                // "0a". Stored hashes depend on this case.
                hexString.Append(convertByte.ToString("x2"));
            }
            return hexString.ToString();
        }
    }
}
