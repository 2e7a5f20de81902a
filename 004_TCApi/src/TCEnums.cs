/*
 * Nests a three-value certificate status enum inside a public class.
 */
namespace TCApi
{
    public class TCEnums
    {
        public enum TCCertificateStatus
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 matches no named member.
            /// </summary>
            None = 1,

            Match = 2,

            NoMatch = 3,
        }
    }
}
