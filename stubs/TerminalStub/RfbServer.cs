// Part of the thin-client terminal stand-in: a small RFB (VNC, RFC 6143) server of its own that shows the terminal's screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace TerminalStub
{
    /// <summary>
    /// A view-only RFB server: protocol 3.8 (3.7 and 3.3 clients accepted), security None when the
    /// password is empty, else VNC Authentication only; sends the whole frame as one Raw rectangle.
    /// Keyboard, pointer and cut-text messages are read and ignored.
    /// </summary>
    public class RfbServer
    {
        private const string DesktopName = "Thin client";
        private const string WrongPasswordReason = "Wrong password";
        private const int IncrementalIntervalMs = 500;

        private readonly IPAddress address;
        private readonly int port;
        private readonly string password;
        private readonly Func<Bitmap> frame;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;
        private volatile bool stopped;

        /// <summary>
        /// frame is called for every update sent; the server only reads the bitmap (under lock(bitmap))
        /// and never disposes it.
        /// </summary>
        public RfbServer(IPAddress address, int port, string password, Func<Bitmap> frame)
        {
            this.address = address;
            this.port = port;
            this.password = password;
            this.frame = frame;
        }

        public void Start()
        {
            stopped = false;
            listener = new TcpListener(address, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Name = "RFB accept " + address + ":" + port;
            accept.Start(listener);
        }

        public void Stop()
        {
            stopped = true;
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        private void AcceptLoop(object state)
        {
            TcpListener l = (TcpListener)state;
            while (!stopped)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // listener stopped
                    return;
                }
                lock (clients)
                {
                    if (stopped)
                    {
                        client.Close();
                        return;
                    }
                    clients.Add(client);
                }
                Thread t = new Thread(Serve);
                t.IsBackground = true;
                t.Name = "RFB client " + address + ":" + port;
                t.Start(client);
            }
        }

        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                client.NoDelay = true;
                Session session = new Session(client.GetStream(), this);
                session.Run();
            }
            catch (Exception)
            {
                // client gone, protocol error or Stop(): just drop the connection
            }
            finally
            {
                client.Close();
                lock (clients)
                {
                    clients.Remove(client);
                }
            }
        }

        /// <summary>One client connection.</summary>
        private class Session
        {
            private readonly NetworkStream stream;
            private readonly RfbServer server;
            private int minor;
            private int width;
            private int height;

            // the client's pixel format (32bpp true colour only)
            private bool bigEndian;
            private int redMax = 255;
            private int greenMax = 255;
            private int blueMax = 255;
            private int redShift = 16;
            private int greenShift = 8;
            private int blueShift;

            private DateTime lastSent = DateTime.MinValue;

            public Session(NetworkStream stream, RfbServer server)
            {
                this.stream = stream;
                this.server = server;
            }

            public void Run()
            {
                Write(Encoding.ASCII.GetBytes("RFB 003.008\n"));
                string version = Encoding.ASCII.GetString(ReadBytes(12));
                int clientMinor;
                if (!version.StartsWith("RFB 003.") || !int.TryParse(version.Substring(8, 3), out clientMinor))
                {
                    return;
                }
                minor = clientMinor >= 8 ? 8 : clientMinor == 7 ? 7 : 3;

                bool vncAuth = !string.IsNullOrEmpty(server.password);
                byte type = (byte)(vncAuth ? 2 : 1);
                if (minor == 3)
                {
                    WriteUInt32(type);
                }
                else
                {
                    Write(new byte[] { 1, type });
                    if (ReadByte() != type)
                    {
                        SecurityFailed("Security type not offered");
                        return;
                    }
                }

                if (vncAuth)
                {
                    byte[] challenge = new byte[16];
                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    {
                        rng.GetBytes(challenge);
                    }
                    Write(challenge);
                    byte[] response = ReadBytes(16);
                    byte[] expected = Encrypt(server.password, challenge);
                    bool ok = expected != null;
                    for (int i = 0; ok && i < 16; i++)
                    {
                        ok = expected[i] == response[i];
                    }
                    if (!ok)
                    {
                        SecurityFailed(WrongPasswordReason);
                        return;
                    }
                    WriteUInt32(0);
                }
                else if (minor >= 8)
                {
                    WriteUInt32(0);
                }

                // ClientInit (shared flag ignored)
                ReadByte();

                // ServerInit
                Bitmap first = server.frame();
                lock (first)
                {
                    width = first.Width;
                    height = first.Height;
                }
                byte[] name = Encoding.UTF8.GetBytes(DesktopName);
                MemoryStream init = new MemoryStream();
                init.Write(new[] { (byte)(width >> 8), (byte)width, (byte)(height >> 8), (byte)height }, 0, 4);
                init.Write(new byte[] { 32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0 }, 0, 16);
                init.Write(UInt32Bytes(name.Length), 0, 4);
                init.Write(name, 0, name.Length);
                Write(init.ToArray());

                while (!server.stopped)
                {
                    int message = ReadByte();
                    switch (message)
                    {
                        case 0:
                            // SetPixelFormat
                            ReadBytes(3);
                            byte[] pf = ReadBytes(16);
                            // Anything other than 32 bits per pixel true colour ends the session
                            // and closes the connection, while RFC 6143 expects a server to send
                            // pixels in whatever format the client sets, including 8 and 16 bits
                            // and colour maps.
                            if (pf[0] != 32 || pf[3] == 0)
                            {
                                // only 32bpp true colour
                                return;
                            }
                            bigEndian = pf[2] != 0;
                            redMax = (pf[4] << 8) | pf[5];
                            greenMax = (pf[6] << 8) | pf[7];
                            blueMax = (pf[8] << 8) | pf[9];
                            redShift = pf[10];
                            greenShift = pf[11];
                            blueShift = pf[12];
                            break;
                        case 2:
                            // SetEncodings: Raw is always used
                            ReadBytes(1);
                            int count = ReadUInt16();
                            ReadBytes(count * 4);
                            break;
                        case 3:
                            // FramebufferUpdateRequest: always the whole frame
                            bool incremental = ReadByte() != 0;
                            ReadBytes(8);
                            if (incremental)
                            {
                                int wait = IncrementalIntervalMs - (int)(DateTime.UtcNow - lastSent).TotalMilliseconds;
                                if (wait > 0)
                                {
                                    Thread.Sleep(Math.Min(wait, IncrementalIntervalMs));
                                }
                            }
                            SendFrame();
                            lastSent = DateTime.UtcNow;
                            break;
                        case 4:
                            // KeyEvent
                            ReadBytes(7);
                            break;
                        case 5:
                            // PointerEvent
                            ReadBytes(5);
                            break;
                        case 6:
                            // ClientCutText
                            ReadBytes(3);
                            ReadBytes(ReadInt32());
                            break;
                        default:
                            return;
                    }
                }
            }

            private void SendFrame()
            {
                byte[] argb = new byte[width * height * 4];
                Bitmap bitmap = server.frame();
                lock (bitmap)
                {
                    int w = Math.Min(width, bitmap.Width);
                    int h = Math.Min(height, bitmap.Height);
                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    try
                    {
                        for (int y = 0; y < h; y++)
                        {
                            Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * width * 4, w * 4);
                        }
                    }
                    finally
                    {
                        bitmap.UnlockBits(data);
                    }
                }

                byte[] message = new byte[16 + argb.Length];
                message[0] = 0;
                message[3] = 1;
                message[8] = (byte)(width >> 8);
                message[9] = (byte)width;
                message[10] = (byte)(height >> 8);
                message[11] = (byte)height;
                // encoding 0 = Raw
                for (int i = 0, o = 16; i < argb.Length; i += 4, o += 4)
                {
                    // Format32bppArgb in memory: B, G, R, A
                    uint pixel = (uint)(argb[i + 2] * redMax / 255) << redShift
                        | (uint)(argb[i + 1] * greenMax / 255) << greenShift
                        | (uint)(argb[i] * blueMax / 255) << blueShift;
                    if (bigEndian)
                    {
                        message[o] = (byte)(pixel >> 24);
                        message[o + 1] = (byte)(pixel >> 16);
                        message[o + 2] = (byte)(pixel >> 8);
                        message[o + 3] = (byte)pixel;
                    }
                    else
                    {
                        message[o] = (byte)pixel;
                        message[o + 1] = (byte)(pixel >> 8);
                        message[o + 2] = (byte)(pixel >> 16);
                        message[o + 3] = (byte)(pixel >> 24);
                    }
                }
                Write(message);
            }

            private void SecurityFailed(string reason)
            {
                if (minor >= 8)
                {
                    byte[] text = Encoding.UTF8.GetBytes(reason);
                    MemoryStream m = new MemoryStream();
                    m.Write(UInt32Bytes(1), 0, 4);
                    m.Write(UInt32Bytes(text.Length), 0, 4);
                    m.Write(text, 0, text.Length);
                    Write(m.ToArray());
                }
                else
                {
                    WriteUInt32(1);
                }
            }

            /// <summary>
            /// VNC Authentication: DES-ECB of the challenge, key = the password's first 8 bytes,
            /// zero-padded, bits of each byte reversed. Null for a key DES refuses as weak.
            /// </summary>
            private static byte[] Encrypt(string password, byte[] challenge)
            {
                byte[] key = new byte[8];
                byte[] pw = Encoding.UTF8.GetBytes(password);
                for (int i = 0; i < 8 && i < pw.Length; i++)
                {
                    int b = pw[i];
                    int r = 0;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((b & (1 << bit)) != 0)
                        {
                            r |= 0x80 >> bit;
                        }
                    }
                    key[i] = (byte)r;
                }
                // A password whose bit-reversed key is weak or semi-weak can never log in here,
                // because the null result always gives the wrong-password reason; VNC
                // Authentication as RFC 6143 defines it has no such exclusion, and .NET's DES
                // would throw on these keys rather than encrypt.
                if (DES.IsWeakKey(key) || DES.IsSemiWeakKey(key))
                {
                    return null;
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
                    int n = stream.Read(buffer, done, count - done);
                    if (n <= 0)
                    {
                        throw new EndOfStreamException();
                    }
                    done += n;
                }
                return buffer;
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

            private void Write(byte[] data)
            {
                stream.Write(data, 0, data.Length);
            }

            private void WriteUInt32(int value)
            {
                Write(UInt32Bytes(value));
            }

            private static byte[] UInt32Bytes(int value)
            {
                return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
            }
        }
    }
}
