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
    /// A view-only RFB (VNC) client, RFC 6143: protocol 3.8 (3.7 and 3.3 servers accepted),
    /// security None or VNC Authentication, 32bpp true colour, Raw encoding.
    /// Use: Connect, Authenticate, then Run (blocking) on a worker thread, Close from anywhere.
    /// </summary>
    public class RfbClient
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
                    throw new RfbException(reason.Length > 0 ? message + ": " + reason : message + ".");
                }
            }

            // ClientInit: shared
            Write(new byte[] { 1 });

            // ServerInit
            Width = ReadUInt16();
            Height = ReadUInt16();
            ReadBytes(16);
            // the desktop name
            ReadString();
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

        /// <summary>Closes the connection; a blocked Run returns.</summary>
        public void Close()
        {
            closed = true;
            if (tcp != null)
            {
                tcp.Close();
            }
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
    }
}
