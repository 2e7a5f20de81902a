// Stand-in for the terminal's NFS mount of the manager's share: talks to the manager's jycommon stand-in on TCP 2049.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TerminalStub
{
    /// <summary>
    /// GET name: "OK length" + bytes or "ERR reason"; PUT name length + bytes: "OK". Failures
    /// throw IOException with the reason.
    /// </summary>
    public static class NfsClient
    {
        /// <summary>
        /// Port 2049 is the standard NFS port, but the protocol here is its own line-based GET/PUT
        /// exchange, not NFS's RPC protocol.
        /// </summary>
        public const int Port = 2049;
        private const int Timeout = 10000;

        public static byte[] Get(string local, string manager, string name)
        {
            using (TcpClient client = Connect(local, manager))
            {
                NetworkStream stream = client.GetStream();
                WriteLine(stream, "GET " + name);
                string status = ReadLine(stream);
                if (!status.StartsWith("OK "))
                {
                    throw new IOException(manager + ": " + status);
                }
                byte[] content = new byte[int.Parse(status.Substring(3))];
                int read = 0;
                while (read < content.Length)
                {
                    int n = stream.Read(content, read, content.Length - read);
                    if (n <= 0)
                    {
                        throw new IOException(manager + ": " + name + " cut short");
                    }
                    read += n;
                }
                return content;
            }
        }

        public static void Put(string local, string manager, string name, byte[] content)
        {
            using (TcpClient client = Connect(local, manager))
            {
                NetworkStream stream = client.GetStream();
                WriteLine(stream, "PUT " + name + " " + content.Length);
                stream.Write(content, 0, content.Length);
                string status = ReadLine(stream);
                if (status != "OK")
                {
                    throw new IOException(manager + ": " + status);
                }
            }
        }

        /// <summary>
        /// Connects from the terminal's own address, so the server sees who writes.
        /// </summary>
        private static TcpClient Connect(string local, string manager)
        {
            if (string.IsNullOrEmpty(manager))
            {
                throw new IOException("no manager address");
            }
            TcpClient client = new TcpClient(new IPEndPoint(IPAddress.Parse(local), 0));
            try
            {
                client.ReceiveTimeout = Timeout;
                client.SendTimeout = Timeout;
                client.Connect(IPAddress.Parse(manager), Port);
                return client;
            }
            catch (SocketException e)
            {
                client.Close();
                throw new IOException(manager + ":" + Port + ": " + e.Message, e);
            }
        }

        private static void WriteLine(Stream stream, string line)
        {
            byte[] data = Encoding.UTF8.GetBytes(line + "\n");
            stream.Write(data, 0, data.Length);
        }

        private static string ReadLine(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                line.WriteByte((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray());
        }
    }
}
