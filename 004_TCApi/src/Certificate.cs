/*
 * Reports whether files named privateKey and publicKey exist in the folder held by the shared
 * static CertificateFilePath; only the private-key check treats a blank path as absent.
 */
using System.IO;
namespace TCApi
{ 
    public class Certificate
    {        
        public static string CertificateFilePath = string.Empty;
        public static bool IsExistPrivateKey()
        {
            if (string.IsNullOrWhiteSpace(CertificateFilePath))
            {
                return false;
            }
            return File.Exists(CertificateFilePath + "\\privateKey");
        }
        public static bool IsExistPublicKey()
        {
            return File.Exists(CertificateFilePath + "\\publicKey");
        }
    }
}
