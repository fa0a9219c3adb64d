// Stands in for SerialPort.DataReceived, which Mono's SerialPort never raises: a background
// thread raises the port's own (internal) OnDataReceived while bytes wait to be read, so the
// handlers attached to DataReceived run as they would on Windows, on a worker thread.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace SerialPty
{
    public static class DataReceivedPump
    {
        // port returns the SerialPort to watch (null while it does not exist yet)
        public static void Start(Func<SerialPort> port)
        {
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            ConstructorInfo args = typeof(SerialDataReceivedEventArgs).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic,
                null, new Type[] { typeof(SerialData) }, null);

            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    SerialPort sp = port();
                    bool waiting = false;
                    try
                    {
                        // the port may be closed by its owner at any moment
                        waiting = sp != null && sp.IsOpen && sp.BytesToRead > 0;
                    }
                    catch (Exception)
                    {
                    }
                    if (waiting)
                        raise.Invoke(sp, new object[] { args.Invoke(new object[] { SerialData.Chars }) });
                    else
                        Thread.Sleep(10);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
