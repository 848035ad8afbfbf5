/*
 * Checks Conversion and Encryption on raw bytes: Base64 in both directions, and the bytes of text
 * beginning with ERROR: that failing input yields in place of data. It also checks that encryption
 * round-trips, that it gives different output on each call, and that a fixed ciphertext decrypts
 * only with its password.
 */
using System;
using System.Text;
using AlriNo;
using Xunit;

namespace AlriNo.Tests
{
    public class ByteJobsTests
    {
        // "hello world" encrypted with the password "secret".
        const string Encrypted = "nKW00rkz/paPd1FOzRioOrAi6xmSIIjcuvfYAWnlnWQIM+sCtgYyhcpSDatWyu/p/VQtasv+yPMSbbXIGyFB87rWB/EZd6cGwRakDBAtWiP3UIO5rMCtSnecqD0quzNY";

        static byte[] Utf8(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        [Fact]
        public void Base64RoundTrip()
        {
            Conversion conversion = new Conversion();
            // ConvertBytesToBase64 returns the Base64 text as UTF-8 bytes, not as a string, so
            // expected values go through Utf8 too.
            Assert.Equal(Utf8("aGVsbG8="), conversion.ConvertBytesToBase64(Utf8("hello"), null));
            Assert.Equal(Utf8("hello"), conversion.ConvertBase64ToBytes(Utf8("aGVsbG8="), null));
        }

        [Fact]
        public void TextThatIsNotBase64GivesError()
        {
            Assert.StartsWith("ERROR:", Encoding.UTF8.GetString(new Conversion().ConvertBase64ToBytes(Utf8("not base64!"), null)));
        }

        [Fact]
        public void EncryptThenDecryptGivesDataBack()
        {
            Encryption encryption = new Encryption();
            byte[] first = encryption.EncryptByte(Utf8("hello world"), Utf8("pw"));
            // 32 bytes of salt, 32 of IV and one 32-byte block.
            Assert.Equal(96, first.Length);
            // The same text and password encrypt differently each time, so only decryption can be
            // compared.
            Assert.NotEqual(first, encryption.EncryptByte(Utf8("hello world"), Utf8("pw")));
            Assert.Equal(Utf8("hello world"), encryption.DecryptByte(first, Utf8("pw")));
        }

        [Fact]
        public void KnownCiphertextDecryptsOnlyWithItsPassword()
        {
            Encryption encryption = new Encryption();
            // A fixed ciphertext pins the format, so any change in key derivation, layout or
            // cipher makes this decryption fail.
            Assert.Equal(Utf8("hello world"), encryption.DecryptByte(Convert.FromBase64String(Encrypted), Utf8("secret")));
            Assert.StartsWith("ERROR:", Encoding.UTF8.GetString(encryption.DecryptByte(Convert.FromBase64String(Encrypted), Utf8("wrong"))));
            // 63 bytes cannot even hold the 64 bytes of salt and IV, and must still give ERROR:
            // text rather than throw.
            Assert.StartsWith("ERROR:", Encoding.UTF8.GetString(encryption.DecryptByte(new byte[63], Utf8("secret"))));
        }
    }
}
