using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Vnc
{
    /// <summary>
    /// An error of the VNC connection; the message is meant for the user.
    /// </summary>
    public class RfbException : Exception
    {
        public RfbException(string message)
            : base(message)
        {
        }

        public RfbException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// The server refused the authentication; Reason is the server's own text (may be empty).
    /// </summary>
    public class RfbAuthenticationException : RfbException
    {
        public string Reason { get; private set; }

        public RfbAuthenticationException(string message, string reason)
            : base(message)
        {
            Reason = reason;
        }
    }

    /// <summary>
    /// A view-only RFB (VNC) client, RFC 6143: protocol 3.8 (3.7 and 3.3 servers accepted),
    /// security None or VNC Authentication, 32bpp true colour, Raw encoding.
    /// Use: Connect, Authenticate, then Run (blocking) on a worker thread, Close from anywhere.
    /// </summary>
    public class RfbClient : IDisposable
    {
        private const int SecurityInvalid = 0;
        private const int SecurityNone = 1;
        private const int SecurityVncAuth = 2;

        private TcpClient tcp;
        private NetworkStream stream;
        private string host;
        private int timeoutMs;
        private int minor;
        private byte[] securityTypes;
        private volatile bool closed;
        private bool firstRequestSent;

        private readonly object fbLock = new object();
        private byte[] framebuffer;

        /// <summary>Framebuffer width in pixels (after Authenticate).</summary>
        public int Width { get; private set; }

        /// <summary>Framebuffer height in pixels (after Authenticate).</summary>
        public int Height { get; private set; }

        /// <summary>The desktop name sent by the server (after Authenticate).</summary>
        public string DesktopName { get; private set; }

        /// <summary>The protocol version in use, e.g. "3.8" (after Connect).</summary>
        public string ProtocolVersion
        {
            get { return "3." + minor; }
        }

        /// <summary>True when the server asks for a password (after Connect).</summary>
        public bool PasswordRequired
        {
            get
            {
                return securityTypes != null
                    && Array.IndexOf(securityTypes, (byte)SecurityNone) < 0
                    && Array.IndexOf(securityTypes, (byte)SecurityVncAuth) >= 0;
            }
        }

        public bool IsClosed
        {
            get { return closed; }
        }

        /// <summary>
        /// Raised on the reading thread after a whole FramebufferUpdate has been read;
        /// the rectangle bounds the changed pixels.
        /// </summary>
        public event Action<Rectangle> FramebufferUpdated;

        /// <summary>
        /// Opens the TCP connection and agrees on the protocol version and the security type list.
        /// </summary>
        public void Connect(string host, int port, int timeoutMs)
        {
            this.host = host;
            this.timeoutMs = timeoutMs;
            tcp = new TcpClient();
            try
            {
                IAsyncResult ar = tcp.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(timeoutMs))
                {
                    tcp.Close();
                    throw new RfbException(string.Format("VNC is not running on {0} (no answer on port {1} within {2} s).", host, port, timeoutMs / 1000));
                }
                tcp.EndConnect(ar);
            }
            catch (SocketException ex)
            {
                tcp.Close();
                if (ex.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    throw new RfbException(string.Format("VNC is not running on {0} (connection to port {1} refused).", host, port), ex);
                }
                throw new RfbException(string.Format("Cannot connect to VNC on {0}:{1}: {2}", host, port, ex.Message), ex);
            }
            catch (ObjectDisposedException ex)
            {
                throw new RfbException("The VNC connection was closed.", ex);
            }
            tcp.NoDelay = true;
            stream = tcp.GetStream();
            stream.ReadTimeout = timeoutMs;

            // ProtocolVersion: "RFB 003.008\n"
            string version = Encoding.ASCII.GetString(ReadBytes(12));
            int major;
            int serverMinor;
            if (!version.StartsWith("RFB ") || version[11] != '\n'
                || !int.TryParse(version.Substring(4, 3), out major) || !int.TryParse(version.Substring(8, 3), out serverMinor) || major != 3)
            {
                throw new RfbException(string.Format("{0}:{1} is not a VNC server.", host, port));
            }
            minor = serverMinor >= 8 ? 8 : serverMinor == 7 ? 7 : 3;
            Write(Encoding.ASCII.GetBytes(string.Format("RFB 003.{0:D3}\n", minor)));

            if (minor == 3)
            {
                // 3.3: the server decides the type
                int type = ReadInt32();
                if (type == SecurityInvalid)
                {
                    throw new RfbException("The VNC server refused the connection: " + ReadString());
                }
                securityTypes = new[] { (byte)type };
            }
            else
            {
                int count = ReadByte();
                if (count == 0)
                {
                    throw new RfbException("The VNC server refused the connection: " + ReadString());
                }
                securityTypes = ReadBytes(count);
            }
        }

        /// <summary>
        /// Runs the security handshake and the initialisation (ClientInit, ServerInit, SetPixelFormat, SetEncodings).
        /// askPassword is called (on this thread) only if the server wants VNC Authentication;
        /// returning null cancels with an OperationCanceledException.
        /// </summary>
        public void Authenticate(Func<string> askPassword)
        {
            int type;
            if (Array.IndexOf(securityTypes, (byte)SecurityNone) >= 0)
            {
                type = SecurityNone;
            }
            else if (Array.IndexOf(securityTypes, (byte)SecurityVncAuth) >= 0)
            {
                type = SecurityVncAuth;
            }
            else
            {
                throw new RfbException(string.Format("The VNC server on {0} asks for a security type this viewer does not support ({1}).", host, string.Join(", ", securityTypes)));
            }
            if (minor >= 7)
            {
                Write(new[] { (byte)type });
            }

            if (type == SecurityVncAuth)
            {
                byte[] challenge = ReadBytes(16);
                string password = askPassword == null ? null : askPassword();
                if (password == null)
                {
                    throw new OperationCanceledException("No password given.");
                }
                Write(EncryptChallenge(password, challenge));
            }

            // SecurityResult: 3.8 always, older versions only after VNC Authentication
            if (minor >= 8 || type == SecurityVncAuth)
            {
                if (ReadInt32() != 0)
                {
                    string reason = minor >= 8 ? ReadString() : string.Empty;
                    string message = type == SecurityVncAuth ? "VNC authentication failed" : "The VNC server refused the connection";
                    throw new RfbAuthenticationException(reason.Length > 0 ? message + ": " + reason : message + ".", reason);
                }
            }

            // ClientInit: shared
            Write(new byte[] { 1 });

            // ServerInit
            Width = ReadUInt16();
            Height = ReadUInt16();
            ReadBytes(16);
            DesktopName = ReadString();
            lock (fbLock)
            {
                framebuffer = new byte[Width * Height * 4];
            }

            // SetPixelFormat: 32bpp, depth 24, little-endian, true colour, red 16, green 8, blue 0
            // (this is the memory layout of Format32bppRgb: B, G, R, unused)
            Write(new byte[]
            {
                0, 0, 0, 0,
                32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0
            });

            // SetEncodings: Raw only
            Write(new byte[] { 2, 0, 0, 1, 0, 0, 0, 0 });
        }

        /// <summary>Authenticate with a known password (or none).</summary>
        public void Authenticate(string password)
        {
            Authenticate(() => password ?? string.Empty);
        }

        /// <summary>Sends a FramebufferUpdateRequest for the whole screen.</summary>
        public void RequestUpdate(bool incremental)
        {
            Write(new byte[]
            {
                3, (byte)(incremental ? 1 : 0),
                0, 0, 0, 0,
                (byte)(Width >> 8), (byte)Width, (byte)(Height >> 8), (byte)Height
            });
        }

        /// <summary>
        /// Reads server messages until one FramebufferUpdate has been read into the framebuffer;
        /// returns the rectangle bounding its changes (also raised as FramebufferUpdated).
        /// </summary>
        public Rectangle ReceiveUpdate()
        {
            while (true)
            {
                int type = ReadByte();
                switch (type)
                {
                    case 0:
                        Rectangle changed = ReadFramebufferUpdate();
                        Action<Rectangle> handler = FramebufferUpdated;
                        if (handler != null)
                        {
                            handler(changed);
                        }
                        return changed;
                    case 1:
                        // SetColourMapEntries: not used with true colour, skipped
                        ReadBytes(1);
                        ReadUInt16();
                        int colours = ReadUInt16();
                        ReadBytes(colours * 6);
                        break;
                    case 2:
                        // Bell
                        break;
                    case 3:
                        // ServerCutText: skipped
                        ReadBytes(3);
                        ReadString();
                        break;
                    default:
                        throw new RfbException(string.Format("The VNC server sent an unknown message ({0}).", type));
                }
            }
        }

        /// <summary>
        /// Keeps the screen up to date until Close: a full update request first, then incremental ones.
        /// Blocks; returns normally after Close, throws RfbException if the connection fails.
        /// </summary>
        public void Run()
        {
            try
            {
                stream.ReadTimeout = Timeout.Infinite;
                while (!closed)
                {
                    RequestUpdate(firstRequestSent);
                    firstRequestSent = true;
                    ReceiveUpdate();
                }
            }
            catch (Exception)
            {
                if (!closed)
                {
                    throw;
                }
            }
        }

        /// <summary>Copies a region of the framebuffer into a Format32bppRgb or Format32bppArgb bitmap of at least the screen size.</summary>
        public void CopyTo(Bitmap target, Rectangle region)
        {
            region.Intersect(new Rectangle(0, 0, Math.Min(Width, target.Width), Math.Min(Height, target.Height)));
            if (region.Width <= 0 || region.Height <= 0)
            {
                return;
            }
            BitmapData data = target.LockBits(region, ImageLockMode.WriteOnly, target.PixelFormat);
            try
            {
                lock (fbLock)
                {
                    for (int y = 0; y < region.Height; y++)
                    {
                        int src = ((region.Y + y) * Width + region.X) * 4;
                        Marshal.Copy(framebuffer, src, data.Scan0 + y * data.Stride, region.Width * 4);
                    }
                }
            }
            finally
            {
                target.UnlockBits(data);
            }
        }

        /// <summary>A new Format32bppRgb bitmap holding the current framebuffer.</summary>
        public Bitmap GetFrame()
        {
            Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1), PixelFormat.Format32bppRgb);
            CopyTo(bitmap, new Rectangle(0, 0, Width, Height));
            return bitmap;
        }

        /// <summary>Closes the connection; a blocked Run returns.</summary>
        public void Close()
        {
            closed = true;
            if (tcp != null)
            {
                tcp.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        private Rectangle ReadFramebufferUpdate()
        {
            ReadBytes(1);
            int count = ReadUInt16();
            Rectangle bounds = Rectangle.Empty;
            for (int i = 0; i < count; i++)
            {
                int x = ReadUInt16();
                int y = ReadUInt16();
                int w = ReadUInt16();
                int h = ReadUInt16();
                int encoding = ReadInt32();
                if (encoding != 0)
                {
                    throw new RfbException(string.Format("The VNC server sent an unsupported encoding ({0}).", encoding));
                }
                byte[] pixels = ReadBytes(w * h * 4);
                lock (fbLock)
                {
                    // clip to the screen, a server should not send more
                    int cw = Math.Min(w, Width - x);
                    for (int row = 0; row < h && y + row < Height && cw > 0; row++)
                    {
                        Buffer.BlockCopy(pixels, row * w * 4, framebuffer, ((y + row) * Width + x) * 4, cw * 4);
                    }
                }
                Rectangle r = new Rectangle(x, y, w, h);
                bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
            }
            return bounds;
        }

        /// <summary>
        /// The VNC Authentication response: the challenge DES-encrypted (ECB) with the password's
        /// first 8 bytes, zero-padded, each byte's bits reversed.
        /// </summary>
        public static byte[] EncryptChallenge(string password, byte[] challenge)
        {
            byte[] key = new byte[8];
            byte[] pw = Encoding.UTF8.GetBytes(password ?? string.Empty);
            for (int i = 0; i < 8 && i < pw.Length; i++)
            {
                byte b = pw[i];
                byte r = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((b & (1 << bit)) != 0)
                    {
                        r |= (byte)(0x80 >> bit);
                    }
                }
                key[i] = r;
            }
            if (DES.IsWeakKey(key) || DES.IsSemiWeakKey(key))
            {
                // the framework refuses these keys (e.g. an empty password)
                return SmallDes.EncryptEcb(key, challenge);
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                using (ICryptoTransform enc = des.CreateEncryptor(key, new byte[8]))
                {
                    return enc.TransformFinalBlock(challenge, 0, challenge.Length);
                }
            }
        }

        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n;
                try
                {
                    n = stream.Read(buffer, done, count - done);
                }
                catch (IOException ex)
                {
                    throw Failure(ex);
                }
                catch (ObjectDisposedException ex)
                {
                    throw Failure(ex);
                }
                if (n <= 0)
                {
                    throw new RfbException(string.Format("The VNC server on {0} closed the connection.", host));
                }
                done += n;
            }
            return buffer;
        }

        private void Write(byte[] data)
        {
            try
            {
                stream.Write(data, 0, data.Length);
            }
            catch (IOException ex)
            {
                throw Failure(ex);
            }
            catch (ObjectDisposedException ex)
            {
                throw Failure(ex);
            }
        }

        private RfbException Failure(Exception ex)
        {
            if (closed)
            {
                return new RfbException("The VNC connection was closed.", ex);
            }
            // a read timeout is TimedOut on .NET, WouldBlock on Mono
            SocketException se = ex.InnerException as SocketException;
            if (se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock))
            {
                return new RfbException(string.Format("The VNC server on {0} did not answer within {1} s.", host, timeoutMs / 1000), ex);
            }
            return new RfbException(string.Format("The VNC connection to {0} was lost: {1}", host, ex.Message), ex);
        }

        private int ReadByte()
        {
            return ReadBytes(1)[0];
        }

        private int ReadUInt16()
        {
            byte[] b = ReadBytes(2);
            return (b[0] << 8) | b[1];
        }

        private int ReadInt32()
        {
            byte[] b = ReadBytes(4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        /// <summary>A string as the protocol sends it: U32 length, then the bytes.</summary>
        private string ReadString()
        {
            int length = ReadInt32();
            if (length < 0 || length > 1 << 20)
            {
                throw new RfbException("The VNC server sent a malformed message.");
            }
            return Encoding.UTF8.GetString(ReadBytes(length));
        }

        /// <summary>
        /// Single-block DES (FIPS 46-3) for the weak keys that DESCryptoServiceProvider refuses.
        /// </summary>
        private static class SmallDes
        {
            private static readonly byte[] IP = { 58, 50, 42, 34, 26, 18, 10, 2, 60, 52, 44, 36, 28, 20, 12, 4, 62, 54, 46, 38, 30, 22, 14, 6, 64, 56, 48, 40, 32, 24, 16, 8, 57, 49, 41, 33, 25, 17, 9, 1, 59, 51, 43, 35, 27, 19, 11, 3, 61, 53, 45, 37, 29, 21, 13, 5, 63, 55, 47, 39, 31, 23, 15, 7 };
            private static readonly byte[] FP = { 40, 8, 48, 16, 56, 24, 64, 32, 39, 7, 47, 15, 55, 23, 63, 31, 38, 6, 46, 14, 54, 22, 62, 30, 37, 5, 45, 13, 53, 21, 61, 29, 36, 4, 44, 12, 52, 20, 60, 28, 35, 3, 43, 11, 51, 19, 59, 27, 34, 2, 42, 10, 50, 18, 58, 26, 33, 1, 41, 9, 49, 17, 57, 25 };
            private static readonly byte[] E = { 32, 1, 2, 3, 4, 5, 4, 5, 6, 7, 8, 9, 8, 9, 10, 11, 12, 13, 12, 13, 14, 15, 16, 17, 16, 17, 18, 19, 20, 21, 20, 21, 22, 23, 24, 25, 24, 25, 26, 27, 28, 29, 28, 29, 30, 31, 32, 1 };
            private static readonly byte[] P = { 16, 7, 20, 21, 29, 12, 28, 17, 1, 15, 23, 26, 5, 18, 31, 10, 2, 8, 24, 14, 32, 27, 3, 9, 19, 13, 30, 6, 22, 11, 4, 25 };
            private static readonly byte[] PC1 = { 57, 49, 41, 33, 25, 17, 9, 1, 58, 50, 42, 34, 26, 18, 10, 2, 59, 51, 43, 35, 27, 19, 11, 3, 60, 52, 44, 36, 63, 55, 47, 39, 31, 23, 15, 7, 62, 54, 46, 38, 30, 22, 14, 6, 61, 53, 45, 37, 29, 21, 13, 5, 28, 20, 12, 4 };
            private static readonly byte[] PC2 = { 14, 17, 11, 24, 1, 5, 3, 28, 15, 6, 21, 10, 23, 19, 12, 4, 26, 8, 16, 7, 27, 20, 13, 2, 41, 52, 31, 37, 47, 55, 30, 40, 51, 45, 33, 48, 44, 49, 39, 56, 34, 53, 46, 42, 50, 36, 29, 32 };
            private static readonly byte[] Shifts = { 1, 1, 2, 2, 2, 2, 2, 2, 1, 2, 2, 2, 2, 2, 2, 1 };
            private static readonly byte[,] S =
            {
                { 14, 4, 13, 1, 2, 15, 11, 8, 3, 10, 6, 12, 5, 9, 0, 7, 0, 15, 7, 4, 14, 2, 13, 1, 10, 6, 12, 11, 9, 5, 3, 8, 4, 1, 14, 8, 13, 6, 2, 11, 15, 12, 9, 7, 3, 10, 5, 0, 15, 12, 8, 2, 4, 9, 1, 7, 5, 11, 3, 14, 10, 0, 6, 13 },
                { 15, 1, 8, 14, 6, 11, 3, 4, 9, 7, 2, 13, 12, 0, 5, 10, 3, 13, 4, 7, 15, 2, 8, 14, 12, 0, 1, 10, 6, 9, 11, 5, 0, 14, 7, 11, 10, 4, 13, 1, 5, 8, 12, 6, 9, 3, 2, 15, 13, 8, 10, 1, 3, 15, 4, 2, 11, 6, 7, 12, 0, 5, 14, 9 },
                { 10, 0, 9, 14, 6, 3, 15, 5, 1, 13, 12, 7, 11, 4, 2, 8, 13, 7, 0, 9, 3, 4, 6, 10, 2, 8, 5, 14, 12, 11, 15, 1, 13, 6, 4, 9, 8, 15, 3, 0, 11, 1, 2, 12, 5, 10, 14, 7, 1, 10, 13, 0, 6, 9, 8, 7, 4, 15, 14, 3, 11, 5, 2, 12 },
                { 7, 13, 14, 3, 0, 6, 9, 10, 1, 2, 8, 5, 11, 12, 4, 15, 13, 8, 11, 5, 6, 15, 0, 3, 4, 7, 2, 12, 1, 10, 14, 9, 10, 6, 9, 0, 12, 11, 7, 13, 15, 1, 3, 14, 5, 2, 8, 4, 3, 15, 0, 6, 10, 1, 13, 8, 9, 4, 5, 11, 12, 7, 2, 14 },
                { 2, 12, 4, 1, 7, 10, 11, 6, 8, 5, 3, 15, 13, 0, 14, 9, 14, 11, 2, 12, 4, 7, 13, 1, 5, 0, 15, 10, 3, 9, 8, 6, 4, 2, 1, 11, 10, 13, 7, 8, 15, 9, 12, 5, 6, 3, 0, 14, 11, 8, 12, 7, 1, 14, 2, 13, 6, 15, 0, 9, 10, 4, 5, 3 },
                { 12, 1, 10, 15, 9, 2, 6, 8, 0, 13, 3, 4, 14, 7, 5, 11, 10, 15, 4, 2, 7, 12, 9, 5, 6, 1, 13, 14, 0, 11, 3, 8, 9, 14, 15, 5, 2, 8, 12, 3, 7, 0, 4, 10, 1, 13, 11, 6, 4, 3, 2, 12, 9, 5, 15, 10, 11, 14, 1, 7, 6, 0, 8, 13 },
                { 4, 11, 2, 14, 15, 0, 8, 13, 3, 12, 9, 7, 5, 10, 6, 1, 13, 0, 11, 7, 4, 9, 1, 10, 14, 3, 5, 12, 2, 15, 8, 6, 1, 4, 11, 13, 12, 3, 7, 14, 10, 15, 6, 8, 0, 5, 9, 2, 6, 11, 13, 8, 1, 4, 10, 7, 9, 5, 0, 15, 14, 2, 3, 12 },
                { 13, 2, 8, 4, 6, 15, 11, 1, 10, 9, 3, 14, 5, 0, 12, 7, 1, 15, 13, 8, 10, 3, 7, 4, 12, 5, 6, 11, 0, 14, 9, 2, 7, 11, 4, 1, 9, 12, 14, 2, 0, 6, 10, 13, 15, 3, 5, 8, 2, 1, 14, 7, 4, 10, 8, 13, 15, 12, 9, 0, 3, 5, 6, 11 }
            };

            /// <summary>Takes bits (1-based, from the left of an n-bit input) in table order.</summary>
            private static ulong Permute(ulong input, int inBits, byte[] table)
            {
                ulong output = 0;
                foreach (byte pos in table)
                {
                    output = (output << 1) | ((input >> (inBits - pos)) & 1);
                }
                return output;
            }

            private static ulong ToUInt64(byte[] b, int offset)
            {
                ulong v = 0;
                for (int i = 0; i < 8; i++)
                {
                    v = (v << 8) | b[offset + i];
                }
                return v;
            }

            public static byte[] EncryptEcb(byte[] key, byte[] data)
            {
                ulong cd = Permute(ToUInt64(key, 0), 64, PC1);
                uint c = (uint)(cd >> 28);
                uint d = (uint)(cd & 0xFFFFFFF);
                ulong[] subkeys = new ulong[16];
                for (int round = 0; round < 16; round++)
                {
                    for (int s = 0; s < Shifts[round]; s++)
                    {
                        c = ((c << 1) | (c >> 27)) & 0xFFFFFFF;
                        d = ((d << 1) | (d >> 27)) & 0xFFFFFFF;
                    }
                    subkeys[round] = Permute(((ulong)c << 28) | d, 56, PC2);
                }

                byte[] result = new byte[data.Length];
                for (int block = 0; block + 8 <= data.Length; block += 8)
                {
                    ulong lr = Permute(ToUInt64(data, block), 64, IP);
                    uint l = (uint)(lr >> 32);
                    uint r = (uint)lr;
                    for (int round = 0; round < 16; round++)
                    {
                        ulong x = Permute(r, 32, E) ^ subkeys[round];
                        uint f = 0;
                        for (int box = 0; box < 8; box++)
                        {
                            int six = (int)((x >> (42 - 6 * box)) & 0x3F);
                            int row = ((six & 0x20) >> 4) | (six & 1);
                            int col = (six >> 1) & 0xF;
                            f = (f << 4) | S[box, row * 16 + col];
                        }
                        uint next = l ^ (uint)Permute(f, 32, P);
                        l = r;
                        r = next;
                    }
                    ulong output = Permute(((ulong)r << 32) | l, 64, FP);
                    for (int i = 0; i < 8; i++)
                    {
                        result[block + i] = (byte)(output >> (56 - 8 * i));
                    }
                }
                return result;
            }
        }
    }
}
