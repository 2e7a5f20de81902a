/*
 * A plain value type of public boolean flags, one per feature or connection client; a new Features
 * value starts with every flag false, and each copy is independent.
 */
using Newtonsoft.Json;
using System.Security.Principal;
using ICSharpCode.SharpZipLib.Zip;


namespace TCApi
{
    public struct Features
    {
        public bool Synergy;
        public bool Deskpool;
        public bool RDP;
        public bool Spice;
        public bool Browser;
        public bool oVirt;
        public bool CitrixReceiver;
        public bool VmwareViewer;
        public bool RDS;
        public bool HDP;
        public bool _2X;
        public bool VNC;
        public bool Edu;

        public bool _8021x;
    }
}
