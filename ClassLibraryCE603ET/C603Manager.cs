using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CE603_Plugin.Defines;
using CE60x.Defines;
using System.Threading;
using System.IO.Ports;

namespace ClassLibraryCE603ET
{
    // Гуид класса. Используется в реестре - ключ "CLSID"
    [Guid("8FA2066C-8AAA-46A9-8CCA-86B6E559E2F1")]
    // Видимость класса для COM
    [ComVisible(true)]
    // Интерфейс класса не генерируется, доступ только через реализованный интерфейс
    [ClassInterface(ClassInterfaceType.None)]
    // программный идентификатор COM-класса
    [ProgId("ClassLibraryCE603ET.CoC603Manager")]
    public class CoC603Manager: IC603Manager
    {
        // клиент, который запрашивает данные измерений
        private List<ClientInfo> MeasurementClient;

        // текущая позиция в основном буфере
        private int CurrentBufferPos;

        // текущий запущенный поток
        private Thread measuresThread;
        // флаг работы потока
        private volatile bool RunMeasure;
        // буфер в котором хранятся результаты всех измерений
        List<TDeviceMeasureResult> listDeviceMeasureResult;

        // отладочная информация
        private static System.IO.FileStream logFile = new System.IO.FileStream(@"c:\c603Log\log.txt", System.IO.FileMode.Append);
        /// <summary>
        /// All instances share the static EnergToET state, and so the one serial port and driver.
        /// </summary>
        private System.IO.StreamWriter sw;

        /// <summary>
        /// The log FileStream is opened once in a process, in append mode, and all instances write
        /// to it. If the log folder is missing, construction fails with an exception.
        /// </summary>
        public CoC603Manager()
        {
            sw = new System.IO.StreamWriter(logFile);

            sw.WriteLine(DateTime.Now.ToString() + " : CoC603Manager");
            sw.WriteLine(" ");
            sw.Flush();

            MeasurementClient = new List<ClientInfo>();

            listDeviceMeasureResult = new List<TDeviceMeasureResult>();
        }

        ~CoC603Manager()
        {
        }


        // Поток для чтения данных с прибора
        void DoWork()
        {
            // читаем данные с устройства
            TDeviceMeasureResult dmrStr;
            // результат запроса данных с устройства
            CE60x.Defines.DeviceMeasureResult dmr = new DeviceMeasureResult();

            // Polls every 20 ms. Each new-measure flag takes at most one result, so queued results
            // wait for later flags.
            sw.WriteLine(DateTime.Now.ToString() + " : DoWork start");
            sw.Flush();

            // пока не остановлено измерение
            while (RunMeasure)
            {
                if (EnergToET.IsNewMeasure() == 1)
                {
                    // если есть новый результат читаем его
                    if (EnergToET.GetNewMeasure(ref dmr))
                    {
                        // выбираем новый экземпляр результата
                        dmrStr = new TDeviceMeasureResult();

                        // преобразуем данные к необходимому типу
                        // копируем массивы
                        dmrStr.daaDeviceMeasureHarmonicAmplitudeValue = (double[,])dmr.daaDeviceMeasureHarmonicAmplitudeValue.Clone();
                        // Clone gives separate double arrays, so the buffered entry does not share
                        // arrays with the driver's result.
                        dmrStr.daaDeviceMeasureHarmonicAngleValue = (double[,])dmr.daaDeviceMeasureHarmonicAngleValue.Clone();
                        dmrStr.daaDeviceMeasureHarmonicPowerP = (double[,])dmr.daaDeviceMeasureHarmonicPowerP.Clone();
                        dmrStr.daaDeviceMeasureHarmonicPowerQ = (double[,])dmr.daaDeviceMeasureHarmonicPowerQ.Clone();
                        dmrStr.daaDeviceMeasureHarmonicVectorAngleValue = (double[,])dmr.daaDeviceMeasureHarmonicVectorAngleValue.Clone();
                        dmrStr.daDeviceMeasureMainParam = (double[])dmr.daDeviceMeasureMainParam.Clone();
                        dmrStr.daDeviceMeasureNetworkQualityParam = (double[])dmr.daDeviceMeasureNetworkQualityParam.Clone();

                        // сохраним данные измерения в накопительном буфере
                        listDeviceMeasureResult.Add(dmrStr);
                        CurrentBufferPos = listDeviceMeasureResult.Count;
                    }
                }

                // передаем управление другим потокам на 20 ms
                Thread.Sleep(20);
            }
            // Reached after RunMeasure is cleared; StopMeasurement waits for this in Join.
            sw.WriteLine(DateTime.Now.ToString() + " : DoWork exit");
            sw.Flush();
        }

        // запускает измерение если оно ранее не запущено
        // возвращает ID клиента, который вызвал команду на запуск
        // PortNumber - номер используемого порта
        // SxVkl - схема включения
        public int StartMeasurement(int MaxTime, int PortNumber, int SxVkl)
        {

            // если это первый клиент, запускаем измерения

            if ((MeasurementClient.Count == 0)|(!RunMeasure))
            {
                // A new session starts when no clients exist or the reader thread is stopped. The
                // port always runs at 115200 baud.
                sw.WriteLine(DateTime.Now.ToString() + " : StartMeasurement MeasurementClient.Count == 0");
                sw.Flush();
                EnergToET.StartMeasure(MaxTime, PortNumber, 115200, SxVkl);
                sw.WriteLine(DateTime.Now.ToString() + " : StartMeasurement MeasurementClient.Count == 0");
                sw.Flush();
                // если первый экземпляр, то присваеваем ему начальную позицию 0
                ClientInfo ci = new ClientInfo();
                ci.StartPosInBuffer = 0;
                ci.isActive = true;
                MeasurementClient.Add(ci);
                // RunMeasure is set before the thread starts, or DoWork would exit at once.
                RunMeasure = true;
                // The buffer is cleared before the reader thread exists, so no Add can race with
                // it. This also makes start position 0 valid.
                listDeviceMeasureResult.Clear();
                CurrentBufferPos = 0;
                measuresThread = new Thread(DoWork);
                measuresThread.Start();
            }
            else
            {
                sw.WriteLine(DateTime.Now.ToString() + " : StartMeasurement MeasurementClient.Count != 0");
                sw.Flush();
                ClientInfo ci = new ClientInfo();
                ci.StartPosInBuffer = CurrentBufferPos;
                ci.isActive = true;
                MeasurementClient.Add(ci);
            }

            // The count doubles as the 1-based client ID. Clients are never removed, so an ID
            // stays valid as the index ID - 1.
            return MeasurementClient.Count;
        }

        // Если кто-то хочет прервать измерение.
        // Результат может прийти очень не скоро, например пользователь запросил результат, 
        // затем корректировку, и в течение этого времени отказался от измерения.
        // Т.е. прибор все равно будет молотить измерения.
        public void StopMeasurement(int IDClient)
        {
            sw.WriteLine(DateTime.Now.ToString() + " : StopMeasurement");
            sw.Flush();

            // удаляем клиента
            ClientInfo ci = MeasurementClient[IDClient - 1];
            // ClientInfo is a struct: the copy is changed and then written back into the list.
            ci.isActive = false;
            ci.StopPosInBuffer = listDeviceMeasureResult.Count;
            MeasurementClient[IDClient - 1] = ci;

            // Если этот клиент был последним, отключаемся от прибора
            bool isActiveClients = false;
            for (int i = 0; i < MeasurementClient.Count; i++)
            {
                ClientInfo cli = MeasurementClient[i];
                if (cli.isActive)
                {
                    isActiveClients = true;
                    break;
                }
            }
            if (!isActiveClients)
            {
                sw.WriteLine(DateTime.Now.ToString() + " : StopMeasurement активных клиентов нет");
                sw.Flush();

                // After Join no more results are added, so the buffer count below is final.
                RunMeasure = false;
                measuresThread.Join();

                sw.WriteLine(DateTime.Now.ToString() + " : StopMeasurement thread stop");
                sw.Flush();



                ci = MeasurementClient[IDClient - 1];
                // The client whose stop ends the session gets the final count as its stop position.
                ci.StopPosInBuffer = listDeviceMeasureResult.Count;
                MeasurementClient[IDClient - 1] = ci;
            }
        }

        // если все клиенты закончили измерения
        public bool AllClientsStopMeasurement()
        {
            // This is also true before the first start, since RunMeasure defaults to false.
            return !RunMeasure;
        }


        /// <summary>
        /// Entries are copied, not removed, so repeated calls return the same range.
        /// </summary>
        public TDeviceMeasureResult[] GetMeasurementData(int IDClient)
        {

            // читаем данные из буфера
            // копируем данные заново для клиента
            int count = MeasurementClient[IDClient - 1].StopPosInBuffer -
                MeasurementClient[IDClient - 1].StartPosInBuffer;
            // Example: start 0 and stop 25 copy 25 results beginning at index 0. A range past the
            // list end makes CopyTo throw.
            sw.WriteLine(DateTime.Now.ToString()+" : GetMeasurementData StopPosInBuffer=" + MeasurementClient[IDClient - 1].StopPosInBuffer.ToString() +
                " StartPosInBuffer=" + MeasurementClient[IDClient - 1].StartPosInBuffer.ToString() +
                " Count=" + count.ToString() +
                " MeasurementClient=" + listDeviceMeasureResult.Count.ToString());
            sw.Flush();
            TDeviceMeasureResult[] dataarray = new TDeviceMeasureResult[count];
            listDeviceMeasureResult.CopyTo(MeasurementClient[IDClient - 1].StartPosInBuffer, dataarray, 0, count);
            
            sw.WriteLine(DateTime.Now.ToString() + "Копирование выполнено");
            sw.Flush();

            return (dataarray);
        }


    }

    /// <summary>
    /// A value type held in a List, so updates must read, modify and write back by index.
    /// </summary>
    struct ClientInfo
    {
        public int StartPosInBuffer;
        public int StopPosInBuffer;
        public bool isActive;
    };

    /// <summary>
    /// Перечень текущего состояния канала устройства
    /// </summary>
    [ComVisible(true)]
    public enum TDeviceMeasureParam
    {
        /// <summary>
        /// Values run from 0 to 51 without gaps; meas_count is the number of parameters, 52.
        /// </summary>
        meas_Frq = 0,	//частота измерения
        // напряжения
        meas_UL1 = 1,   meas_UL2 = 2,   meas_UL3 = 3,
        meas_U1 = 4,    meas_U2 = 5,    meas_U3 = 6,
        meas_UM1 = 7,   meas_UM2 = 8,   meas_UM3 = 9,
        // токи
        meas_I1 = 10,   meas_I2 = 11,   meas_I3 = 12,
        meas_IM1 = 13,  meas_IM2 = 14,  meas_IM3 = 15,
        // мощности активные
        meas_P1 = 16,   meas_P2 = 17,   meas_P3 = 18,   meas_PE = 19,
        // мощности реактивные по первой гармонике
        meas_QPV1 = 20, meas_QPV2 = 21, meas_QPV3 = 22, meas_QPVE = 23,
        // мощности реактивные трехфазная по первой гармонике
        meas_QPIF1 = 24, meas_QPIF2 = 25, meas_QPIF3 = 26, meas_QPIFE = 27,
        // мощности реактивные трехфазная по первой гармонике
        meas_QD1 = 28, meas_QD2 = 29, meas_QD3 = 30, meas_QDE = 31,
        // мощности реактивные мощность нетривиальности
        meas_QNT1 = 32, meas_QNT2 = 33, meas_QNT3 = 34, meas_QNTE = 35,
        // мощности реактивные симметричные составляющие первой гармоники
        meas_Q1H1 = 36, meas_Q2H1 = 37, meas_Q3H1 = 38, meas_QEH1 = 39,
        // мощности реактивные гармоническая
        meas_QHARM1 = 40, meas_QHARM2 = 41, meas_QHARM3 = 42, meas_QHARME = 43,
        // мощности реактивные разложением одного импульса
        meas_QDINT1 = 44, meas_QDINT2 = 45, meas_QDINT3 = 46, meas_QDINTE = 47,
        // мощности полные
        meas_S1 = 48, meas_S2 = 49, meas_S3 = 50, meas_SE = 51,
        // количество параметров
        meas_count = 52
    }

    /// <summary>
    /// Перечень результатов измерений
    /// </summary>
    [ComVisible(true)]
    public struct TDeviceMeasureResult
    {
        /// <summary>
        /// Filled in DoWork with independent copies of the driver's arrays.
        /// </summary>
        public double[,] daaDeviceMeasureHarmonicAmplitudeValue;
        public double[,] daaDeviceMeasureHarmonicAngleValue;
        public double[,] daaDeviceMeasureHarmonicPowerP;
        public double[,] daaDeviceMeasureHarmonicPowerQ;
        public double[,] daaDeviceMeasureHarmonicVectorAngleValue;
        public double[] daDeviceMeasureMainParam;
        public double[] daDeviceMeasureNetworkQualityParam;
    };

    /// <summary>
    /// IUnknown-only interface: clients bind by method order, so reordering or inserting members
    /// breaks existing clients.
    /// </summary>
    [Guid("798FD160-4552-4E85-8DB0-5CDA02B26628")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IC603Manager
    { 
        // запускает измерение с прибором по порту
        // возвращает handle клиента, который запросил измерения
        int StartMeasurement(int MaxTime, int PortNumber, int SxVkl);

        // Если кто-то хочет прервать измерение.
        void StopMeasurement(int IDClient);

        // получает данные об измерениях
        TDeviceMeasureResult[] GetMeasurementData(int IDClient);

        // если все клиенты закончили измерения
        bool AllClientsStopMeasurement();
    }
}
