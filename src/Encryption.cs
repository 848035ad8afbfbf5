/*
 * Encrypts and decrypts byte arrays with a password, using Rijndael in CBC mode with a 256-bit
 * block and a key derived by Rfc2898DeriveBytes. EncryptByte draws a fresh salt and IV from
 * Generate256BitsOfRandomEntropy and writes them in front of the ciphertext. DecryptByte reads
 * them back from the same positions, so both methods must agree on Keysize and
 * DerivationIterations. Neither method throws: a failure returns the UTF-8 bytes of "ERROR:" and
 * the exception message.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Security.Cryptography;

namespace AlriNo
{
    public class Encryption
    {
        // This constant is used to determine the keysize of the encryption algorithm in bits.
        // We divide this by 8 within the code below to get the equivalent number of bytes.
        private const int Keysize = 256;

        // This constant determines the number of iterations for the password bytes generation function.
        private const int DerivationIterations = 1000;

        /// <summary>
        /// Parameter1 is the plaintext and Parameter2 the password bytes.
        /// </summary>
        public byte[] EncryptByte(byte[] Parameter1, byte[] Parameter2)
        {
            try
            {
                // Salt and IV is randomly generated each time, but is preprended to encrypted cipher text
                // so that the same Salt and IV values can be used when decrypting.  
                var saltStringBytes = Generate256BitsOfRandomEntropy();
                var ivStringBytes = Generate256BitsOfRandomEntropy();
                var plainTextBytes = Parameter1;
                using (var password = new Rfc2898DeriveBytes(Parameter2, saltStringBytes, DerivationIterations))
                {
                    var keyBytes = password.GetBytes(Keysize / 8);
                    using (var symmetricKey = new RijndaelManaged())
                    {
                        // The block size also comes from Keysize, so the block and the 32-byte IV
                        // are 256 bits, larger than AES's 128-bit block; DecryptByte must set the
                        // same size.
                        symmetricKey.BlockSize = Keysize;
                        symmetricKey.Mode = CipherMode.CBC;
                        symmetricKey.Padding = PaddingMode.PKCS7;
                        using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                        {
                            using (var memoryStream = new MemoryStream())
                            {
                                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                                {
                                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                    // Writes the last padded block; PKCS7 always adds 1 to 32
                                    // bytes here, so 10 plaintext bytes give 32 bytes of
                                    // ciphertext and 32 bytes give 64.
                                    cryptoStream.FlushFinalBlock();

                                    // The output layout is salt (32 bytes), IV (32 bytes), then
                                    // ciphertext, so a 10-byte input returns 96 bytes.
                                    byte[] fullEncryptedBytes = saltStringBytes;
                                    fullEncryptedBytes = fullEncryptedBytes.Concat(ivStringBytes).ToArray();
                                    fullEncryptedBytes = fullEncryptedBytes.Concat(memoryStream.ToArray()).ToArray();

                                    memoryStream.Close();
                                    cryptoStream.Close();

                                    return fullEncryptedBytes;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return System.Text.Encoding.UTF8.GetBytes("ERROR:" + ex.Message);
            }
        }

        /// <summary>
        /// Parameter1 must be output from EncryptByte and Parameter2 the same password bytes. A
        /// wrong password or altered data normally fails the padding check, and that comes back as
        /// error bytes rather than an exception.
        /// </summary>
        public byte[] DecryptByte(byte[] Parameter1, byte[] Parameter2)
        {
            try
            {
                var cipherTextBytesWithSaltAndIv = Parameter1;
                // Splits the input by the layout EncryptByte writes: bytes 0 to 31 are the salt,
                // 32 to 63 the IV, and the rest the ciphertext.
                byte[] saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
                byte[] ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
                byte[] cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();

                using (var password = new Rfc2898DeriveBytes(Parameter2, saltStringBytes, DerivationIterations))
                {
                    // Deriving from the stored salt with the same iteration count reproduces the
                    // key used for encryption.
                    var keyBytes = password.GetBytes(Keysize / 8);
                    using (var symmetricKey = new RijndaelManaged())
                    {
                        symmetricKey.BlockSize = Keysize;
                        symmetricKey.Mode = CipherMode.CBC;
                        symmetricKey.Padding = PaddingMode.PKCS7;
                        using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                        {
                            using (var memoryStream = new MemoryStream(cipherTextBytes))
                            {
                                using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                                {
                                    // Plaintext is never longer than the ciphertext, so this
                                    // buffer is large enough; Take(decryptedByteCount) drops the
                                    // unused tail.
                                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                    var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                    memoryStream.Close();
                                    cryptoStream.Close();
                                    return plainTextBytes.Take(decryptedByteCount).ToArray();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return System.Text.Encoding.UTF8.GetBytes("ERROR:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns a new array on each call, so the salt and the IV differ from each other and from
        /// call to call.
        /// </summary>
        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
