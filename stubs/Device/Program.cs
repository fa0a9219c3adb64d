// Stand-in for the measuring instrument on a serial line: serves Instrument over a device path
// (the slave side of a pty made by socat) for the COM library's example.
using System;
using System.IO;
using System.Threading;

namespace DeviceStandIn
{
    internal static class Program
    {
        private static Timer timer;

        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono DeviceStandIn.exe <device-path> [tick-ms]");
                return 1;
            }
            int tickMs = args.Length > 1 ? Convert.ToInt32(args[1]) : 1000;

            // отдельные потоки чтения и записи, чтобы таймер писал, пока читатель ждёт байты
            FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Instrument instrument = new Instrument();
            instrument.Output += bytes =>
            {
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            };
            timer = new Timer(state => instrument.Tick(), null, tickMs, tickMs);

            Thread reader = new Thread(() =>
            {
                byte[] buffer = new byte[256];
                while (true)
                {
                    int n = input.Read(buffer, 0, buffer.Length);
                    if (n == 0)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    byte[] bytes = new byte[n];
                    Array.Copy(buffer, bytes, n);
                    instrument.Receive(bytes);
                }
            });
            reader.Start();
            reader.Join();
            return 0;
        }
    }
}
