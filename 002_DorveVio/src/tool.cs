/*
 * Encodes text as Base64 of its UTF-8 bytes; "ab" becomes "YWI=".
 */
using System;
using System.Text;

namespace DorveVio
{
    public class tool
    {
        public static string EncodeBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
