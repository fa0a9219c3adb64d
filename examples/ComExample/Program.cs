/*
 * Console client for the library. It first starts a data pump for the library's serial port, taken
 * by reflection from a non-public static field. It then runs a measurement on one CoC603Manager
 * with two overlapping clients and prints the last result's frequency, U1, I1 and PE. Finally it
 * starts an EnergToET meter check, polls until a result is flagged or 20 seconds pass, and stops
 * the check.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using ClassLibraryCE603ET;

namespace ComExample
{
    // Пример клиента COM-библиотеки: измерение через CoC603Manager и поверка счётчика через EnergToET.
    // Аргумент - номер порта (COMn), по умолчанию 7.
    class Program
    {
        static void Main(string[] args)
        {
            // int.Parse throws on a non-numeric argument; for example, "3" gives port 3.
            int port = args.Length > 0 ? int.Parse(args[0]) : 7;

            // под Mono событие DataReceived порта библиотеки вызывает заместитель
            FieldInfo portField = typeof(EnergToET).GetField("serialPort", BindingFlags.Static | BindingFlags.NonPublic);
            // The lambda reads the static field each time it is invoked, so it sees whatever port
            // object the field holds at that moment, not at startup.
            SerialPty.DataReceivedPump.Start(() => (SerialPort)portField.GetValue(null));

            // измерение: 3 секунды, схема включения 3p4w; второй клиент присоединяется к идущему
            // измерению, первый останавливается, второй получает только свою секунду
            CoC603Manager manager = new CoC603Manager();
            int client = manager.StartMeasurement(10, port, 0);
            Console.WriteLine("StartMeasurement: клиент " + client + ", GetLastErr " + EnergToET.GetLastErr());
            Thread.Sleep(3000);
            // The second client starts about 3 s after the first. Stopping the first and then
            // waiting 1 s gives the second client its own second of data.
            int client2 = manager.StartMeasurement(10, port, 0);
            manager.StopMeasurement(client);
            Thread.Sleep(1000);
            manager.StopMeasurement(client2);
            TDeviceMeasureResult[] data = manager.GetMeasurementData(client);
            Console.WriteLine("GetMeasurementData: " + data.Length);
            Console.WriteLine("GetMeasurementData клиент " + client2 + ": " + manager.GetMeasurementData(client2).Length);
            // Guards the last-element index: with an empty array, data.Length - 1 would be -1.
            if (data.Length > 0)
            {
                double[] m = data[data.Length - 1].daDeviceMeasureMainParam;
                Console.WriteLine("F " + m[(int)TDeviceMeasureParam.meas_Frq].ToString("F3") +
                    " U1 " + m[(int)TDeviceMeasureParam.meas_U1].ToString("F3") +
                    " I1 " + m[(int)TDeviceMeasureParam.meas_I1].ToString("F3") +
                    " PE " + m[(int)TDeviceMeasureParam.meas_PE].ToString("F3"));
            }

            // поверка счётчика на входе 0: постоянная 1000 имп/кВт*ч, активная энергия, 10 стробов
            int err = EnergToET.StartMistake(1, 0, 0, 0, 2, 0, 0, 0, 1, 0, 0, 0, 1000, 0, 0, 0, 0, 0, 0, 0, 10, port, 115200, 0);
            Console.WriteLine("StartMistake: " + err);
            double isMistake = 0;
            // The loop ends at the first nonzero IsMistake or at the 20-second deadline. At 500 ms
            // per pass, that is about 40 polls at most.
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((isMistake == 0) && (DateTime.Now < end))
            {
                Thread.Sleep(500);
                Console.WriteLine("GetTimeToEnd: " + EnergToET.GetTimeToEnd(0));
                isMistake = EnergToET.IsMistake(0);
            }
            Console.WriteLine("IsMistake: " + isMistake + ", GetMistake: " + EnergToET.GetMistake(0).ToString("F3"));
            Console.WriteLine("IsMistake повторно: " + EnergToET.IsMistake(0));
            Console.WriteLine("StopMistake: " + EnergToET.StopMistake());
            Thread.Sleep(1000);
            Console.WriteLine("GetLastErr: " + EnergToET.GetLastErr());
        }
    }
}
