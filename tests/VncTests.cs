using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using TerminalStub;
using Vnc;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// The VNC client (Vnc.RfbClient) against the terminal stand-in's RFB server on 127.0.0.40:5900.
    /// </summary>
    public class VncTests
    {
        private const string Host = "127.0.0.40";
        private const int Port = 5900;

        [Fact]
        public void PasswordProtectedServerSendsItsFrame()
        {
            using (Bitmap screen = new Bitmap(64, 48))
            {
                for (int y = 0; y < screen.Height; y++)
                {
                    for (int x = 0; x < screen.Width; x++)
                    {
                        screen.SetPixel(x, y, Color.FromArgb(x * 4, y * 5, (x + y) * 2));
                    }
                }
                RfbServer server = new RfbServer(IPAddress.Parse(Host), Port, "secret", () => screen);
                server.Start();
                try
                {
                    using (RfbClient client = new RfbClient())
                    {
                        client.Connect(Host, Port, 5000);
                        Assert.True(client.PasswordRequired);
                        client.Authenticate("secret");
                        Assert.Equal(64, client.Width);
                        Assert.Equal(48, client.Height);

                        client.RequestUpdate(false);
                        Assert.Equal(new Rectangle(0, 0, 64, 48), client.ReceiveUpdate());
                        using (Bitmap frame = client.GetFrame())
                        {
                            foreach (Point p in new[] { new Point(0, 0), new Point(63, 47), new Point(10, 20), new Point(33, 7) })
                            {
                                Assert.Equal(screen.GetPixel(p.X, p.Y).ToArgb(), frame.GetPixel(p.X, p.Y).ToArgb());
                            }
                        }
                    }

                    using (RfbClient client = new RfbClient())
                    {
                        client.Connect(Host, Port, 5000);
                        RfbAuthenticationException ex = Assert.Throws<RfbAuthenticationException>(() => client.Authenticate("wrong"));
                        Assert.Equal("Wrong password", ex.Reason);
                        Assert.Contains("Wrong password", ex.Message);
                    }
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        [Fact]
        public void NoServerMeansVncIsNotRunning()
        {
            Stopwatch watch = Stopwatch.StartNew();
            using (RfbClient client = new RfbClient())
            {
                RfbException ex = Assert.Throws<RfbException>(() => client.Connect(Host, Port, 5000));
                Assert.Contains("VNC is not running on " + Host, ex.Message);
            }
            Assert.True(watch.ElapsedMilliseconds < 3000, "took " + watch.ElapsedMilliseconds + " ms");
        }
    }
}
