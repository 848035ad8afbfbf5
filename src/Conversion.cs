/*
 * Converts between raw bytes and Base64 text held as bytes; failures come back as the bytes of
 * "ERROR:" plus the exception message instead of being thrown, so callers must check for that
 * prefix.
 */
using System;

namespace AlriNo
{
    public class Conversion
    {

        public byte[] ConvertBytesToBase64(byte[] Parameter1, byte[] Parameter2)
        {
            try
            {
                // For example, the bytes 1, 2, 3 become "AQID", returned as its four UTF-8 bytes.
                string base64string = Convert.ToBase64String(Parameter1);
                return System.Text.Encoding.UTF8.GetBytes(base64string);
            }
            catch (Exception ex)
            {
                return System.Text.Encoding.UTF8.GetBytes("ERROR:" + ex.Message);
            }
        }

        public byte[] ConvertBase64ToBytes(byte[] Parameter1, byte[] Parameter2)
        {
            try
            {
                string encodedString = System.Text.Encoding.Default.GetString(Parameter1);
                return Convert.FromBase64String(encodedString);
            }
            catch (Exception ex)
            {
                return System.Text.Encoding.UTF8.GetBytes("ERROR:" + ex.Message);
            }
        }
    }
}
