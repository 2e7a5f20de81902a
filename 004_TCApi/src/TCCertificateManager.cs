/*
 * An internal class with an empty constructor and no other members or state.
 */
namespace TCApi
{
    using System.Security.Cryptography;

    internal class TCCertificateManager
    {
        public TCCertificateManager()
        {
        }
    }
}
