// Stand-in for FreeNFS (jycommon.exe), the NFS server the manager starts to share its update and log folder with the terminals.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace jycommon
{
    /// <summary>
    /// Serves the folder named by HKCU\SOFTWARE\FreeNFS\Root (read at each request) on TCP 2049:
    /// "GET name" gets "OK length" + bytes or "ERR reason"; "PUT name length" + bytes writes the
    /// file and gets "OK". Runs until killed.
    /// </summary>
    public static class Program
    {
        public const int Port = 2049;

        public static int Main(string[] args)
        {
            ProcessName.Own(args);
            TcpListener listener = new TcpListener(IPAddress.Any, Port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("jycommon: cannot listen on " + Port + ": " + e.Message);
                return 1;
            }
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread serve = new Thread(Serve);
                serve.IsBackground = true;
                serve.Start(client);
            }
        }

        /// <summary>
        /// Mono's registry is not safe for requests served at once: the first reads race and one
        /// may find no key.
        /// </summary>
        private static readonly object RegistryLock = new object();

        /// <summary>
        /// The shared folder, or null when none is set.
        /// </summary>
        public static string Root()
        {
            lock (RegistryLock)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\FreeNFS"))
                {
                    return key == null ? null : key.GetValue("Root") as string;
                }
            }
        }

        /// <summary>
        /// The full path of a name inside the shared folder; refuses "..", rooted names and drive
        /// letters.
        /// </summary>
        public static string Resolve(string root, string name)
        {
            if (string.IsNullOrEmpty(root))
            {
                throw new IOException("no shared folder");
            }
            if (string.IsNullOrEmpty(name) || name.Contains("..") || name.Contains(":")
                || name.StartsWith("/") || name.StartsWith("\\") || Path.IsPathRooted(name))
            {
                throw new IOException("bad name " + name);
            }
            return Path.Combine(root, name.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
        }

        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    client.ReceiveTimeout = 30000;
                    client.SendTimeout = 30000;
                    NetworkStream stream = client.GetStream();
                    string request = ReadLine(stream);
                    try
                    {
                        Answer(stream, request);
                    }
                    catch (Exception e)
                    {
                        WriteLine(stream, "ERR " + e.Message.Replace('\n', ' '));
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("jycommon: " + e.Message);
                }
            }
        }

        private static void Answer(Stream stream, string request)
        {
            int space = request.LastIndexOf(' ');
            if (request.StartsWith("GET "))
            {
                byte[] content = File.ReadAllBytes(Resolve(Root(), request.Substring(4)));
                WriteLine(stream, "OK " + content.Length);
                stream.Write(content, 0, content.Length);
            }
            else if (request.StartsWith("PUT ") && space > 4)
            {
                string path = Resolve(Root(), request.Substring(4, space - 4));
                byte[] content = new byte[int.Parse(request.Substring(space + 1))];
                int read = 0;
                while (read < content.Length)
                {
                    int n = stream.Read(content, read, content.Length - read);
                    if (n <= 0)
                    {
                        throw new IOException("cut short");
                    }
                    read += n;
                }
                File.WriteAllBytes(path, content);
                WriteLine(stream, "OK");
            }
            else
            {
                WriteLine(stream, "ERR bad request");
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
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }
    }
}
