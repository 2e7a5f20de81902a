// Stand-in for a room of thin-client terminals (devices): serves one terminal per loopback address given.
using System;
using System.Collections.Generic;
using System.Threading;

namespace TerminalStub
{
    public static class Program
    {
        /// <summary>
        /// mono TerminalStub.exe 127.0.0.2 127.0.0.4: one terminal on port 5680 of each address,
        /// until Enter or Ctrl+C.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: TerminalStub <address> [<address>...]");
                return 2;
            }
            List<Terminal> terminals = new List<Terminal>();
            foreach (string address in args)
            {
                Terminal terminal = new Terminal(address);
                terminal.Start();
                terminals.Add(terminal);
                Console.WriteLine(terminal.Name + " " + terminal.Address + ":" + Terminal.Port + " " + terminal.Mac);
            }
            Console.CancelKeyPress += delegate
            {
                StopAll(terminals);
            };
            if (Console.IsInputRedirected)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            Console.WriteLine("Enter stops.");
            Console.ReadLine();
            StopAll(terminals);
            return 0;
        }

        private static void StopAll(List<Terminal> terminals)
        {
            foreach (Terminal terminal in terminals)
            {
                terminal.Stop();
            }
        }
    }
}
