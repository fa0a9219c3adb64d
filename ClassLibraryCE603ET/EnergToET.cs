using System;
using System.IO.Ports;
using CE603.HAL;
using CE603_Plugin.Defines;
using System.Threading;
using CE60x.Defines;

namespace ClassLibraryCE603ET
{
    // организует обмен с прибором
    public class EnergToET
    {
        // управляет обменом с портом
        private static SerialPort serialPort;

        // управляет обменом с прибором
        private static DeviceDriver deviceDriver;

        // таймер опроса прибора
        private static Timer timerCommand;

        /// <summary>
        /// перечень причин возможных ошибок
        /// </summary>
        enum Errors
        {
            /// <summary>
            /// Error codes are sticky: once gLastError is not NoError, almost every method returns
            /// at once and the timer sends nothing. Only Init resets it, and each Start call runs
            /// Init. The value is returned to callers as a plain int.
            /// </summary>
            NoError = 0,			        // все - ОК
            ErrorOpenPort = 10,	            // ошибка открытия порта
            ErrorClosePort = 20,            // ошибка закрытия порта
            ErrorWritePort = 30,	        // ошибка занисения в порт
            ErrorNoInput = 40,			    // не выбран входной сигнал
            ErrorInit = 50,                 // ошибка инициализации объектов
            ErrorTimer = 60,                // ошибка запуска задачи
            ErrorReadFromPort = 70,         // ошибка чтения из порта
            ErrorWriteToPort = 80,          // ошибка записи в порт
            ErrorTimeToEnd = 90,            // ошибка расчета оставшегося времени
            ErrorChangeTimeMeasure = 100,   // ошибка изменения времени измерения
            ErrorChangeMeasureParam = 110,  // ошибка изменения параметров измерения
            ErrorStartExchange = 120,       // ошибка запуска обмена
            ErrorAdditionalModeTest = 130,  // ошибка режима тестирования
            ErrorInitNewDeviceEvent = 140,  // ошибка обработки события прибора
            ErrorPortIsOpenOrNo = 150,      //ошибка порт не открыт 
        }

        // последняя ошибка      
        static int gLastError = (int)Errors.NoError;
        /// <summary>
        /// Remaining time last computed by ViewEndTimeMistakemode; it is then copied into the
        /// per-output fields.
        /// </summary>
        static int gTimeToEnd;
        /// <summary>
        /// Set to 1 by the device event and cleared by IsNewMeasure, so each new measurement is
        /// signalled once.
        /// </summary>
        static byte gIsNewMeasure;

        /// <summary>
        /// Remaining test time per output. It becomes -1 once a result for that output has arrived.
        /// </summary>
        static int gTimeToEndOut0;
        static int gTimeToEndOut1;
        static int gTimeToEndOut2;
        static int gTimeToEndOut3;

        /// <summary>
        /// Last error value per output. It stays until the next result or Init.
        /// </summary>
        static double gMistakeValue0;
        static double gMistakeValue1;
        static double gMistakeValue2;
        static double gMistakeValue3;

        /// <summary>
        /// Set to 1 when a result arrives and cleared by IsMistake, so each result is reported
        /// once.
        /// </summary>
        static byte gIsMistake0;
        static byte gIsMistake1;
        static byte gIsMistake2;
        static byte gIsMistake3;

        /// <summary>
        /// Per-output input selection. If all four are zero, StartMistake stops with ErrorNoInput.
        /// </summary>
        static byte gIn0;
        static byte gIn1;
        static byte gIn2;
        static byte gIn3;

        /// <summary>
        /// Per-output enable bytes, passed unchanged to SetMistakeParam.
        /// </summary>
        static byte gDel0;
        static byte gDel1;
        static byte gDel2;
        static byte gDel3;

        /// <summary>
        /// Per-output check flags, passed to SetMistakeParam as kvs.
        /// </summary>
        static byte gFront0;
        static byte gFront1;
        static byte gFront2;
        static byte gFront3;

        /// <summary>
        /// Copied into mistakeParam[i].MetterReduct. Zero there makes the time estimate fall back
        /// to 3600.
        /// </summary>
        static double gImp0;
        static double gImp1;
        static double gImp2;
        static double gImp3;

        /// <summary>
        /// Energy index per output, mapped by EnergyToIndex. Values outside 0..7 select meas_PE.
        /// </summary>
        static int gEnr0;
        static int gEnr1;
        static int gEnr2;
        static int gEnr3;

        /// <summary>
        /// Used as the strobe count for SetMistakeParam and as the upper bound in the time
        /// estimate.
        /// </summary>
        static int gMaxTime;

        /// <summary>
        /// Appended to "COM" to form the port name, so 3 opens COM3.
        /// </summary>
        static int gPortNamber;
        static int gPortSpeed;

        /// <summary>
        /// 0, 1 and 2 select a connection type; any other value behaves like 2.
        /// </summary>
        static int gSxemVkl;

        // строка для приема сообщений из порта
        static string gsRxString = "";

        // признак запущенного тестирования
        static bool gFlagAdditionalModeTest = false;

        // инициализация класса
        static void Init()
        {
            // Objects are created only when null, so repeated Start calls never attach a second
            // DataReceived, event or timer handler.
            try
            {
                gLastError = (int)Errors.NoError;
                if (serialPort == null)
                {
                    serialPort = new SerialPort();
                    serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                }
                if (deviceDriver == null)
                {
                    deviceDriver = new DeviceDriver();
                    deviceDriver.OnExistNewDeviceEvent += new DeviceDriver.ExistNewDeviceEvent(InitNewDeviceEvent);
                }
                // The timer fires at once and then every 100 ms on a thread-pool thread, for the
                // lifetime of the process.
                if (timerCommand == null)
                    timerCommand = new Timer(new TimerCallback(timer_Tick), null, 0, 100);

                // Only timing and result fields are reset; the input and configuration fields keep
                // their last values until StartMistake overwrites them.
                gTimeToEnd = 0;

                gTimeToEndOut0 = 0;
                gTimeToEndOut1 = 0;
                gTimeToEndOut2 = 0;
                gTimeToEndOut3 = 0;
                gMistakeValue0 = 0.0D;
                gMistakeValue1 = 0.0D;
                gMistakeValue2 = 0.0D;
                gMistakeValue3 = 0.0D;
                gIsMistake0 = 0;
                gIsMistake1 = 0;
                gIsMistake2 = 0;
                gIsMistake3 = 0;

                gFlagAdditionalModeTest = false;
            }
            catch
            {
                gLastError = (int)Errors.ErrorInit;
            }

        }

        // таймер обмена с прибором
        private static void timer_Tick(Object sender)
        {
            try
            {
                // After any error no commands are sent until Init clears it.
                if (gLastError != (int)Errors.NoError)
                    return;

                // Only one command is outstanding at a time; the next waits until the driver stops
                // waiting for an answer.
                if (deviceDriver.gstExchangeParams.IsWaitAnswer == true)
                    return;

                if (deviceDriver.IsCommandExist())
                    WriteSerialPort(deviceDriver.GetCommand());
            }
            catch
            {
                // The first error is kept; later failures do not overwrite it.
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorTimer;
            }

        }



        // открывает соединение с портом
        private static void ConnectDevice()
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // An open port is closed first, because port settings can only be changed while it is
            // closed.
            if ((null != serialPort) && (true == serialPort.IsOpen))
                DisconnectDevice();

            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // This is reached with a closed port only if the close succeeded; a null port also
            // ends here with ErrorPortIsOpenOrNo.
            if ((null != serialPort) && (false == serialPort.IsOpen))
            {
                // конструктор класса получает инициализирующие значения
                serialPort.PortName = "COM" + gPortNamber;
                serialPort.BaudRate = gPortSpeed;
                serialPort.DataBits = 8;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.Handshake = Handshake.None;
            }
            else
            {
                gLastError = (int)Errors.ErrorPortIsOpenOrNo;
                return;
            }

            try
            {
                // Open failures, such as a missing or busy port, end up as ErrorOpenPort.
                serialPort.Open();
            }
            catch
            {
                gLastError = (int)Errors.ErrorOpenPort;
            }
        }

        // закрывает ссединение с портом
        private static void DisconnectDevice()
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            if ((null != serialPort) && (true == serialPort.IsOpen))
            {
                try
                {
                    serialPort.Close();
                }
                catch
                {
                    gLastError = (int)Errors.ErrorClosePort;
                }
            }
        }

        // обработчик управления прерывания чтения из порта
        private static void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;
            try
            {
                // Runs on a SerialPort worker thread and reads exactly the bytes buffered at this
                // moment; the rest arrive in later events.
                int bytesToRead = serialPort.BytesToRead;
                byte[] rxBytes = new byte[bytesToRead];
                serialPort.Read(rxBytes, 0, bytesToRead);
                InitRxBytes(rxBytes);
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorReadFromPort;
            }
        }

        // инициализации объекта приема строк с прибора
        public static void InitRxBytes(Byte[] b)
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            try
            {
                // Bytes are widened to char one by one, and a partial frame stays in gsRxString
                // across events. Byte 93 ends a frame: the text up to and including it goes to the
                // driver, and the buffer restarts empty.
                for (int i = 0; i < b.Length; i++)
                {
                    gsRxString += ((char)b[i]);
                    if (b[i] == Prefix.END)
                    {
                        deviceDriver.InitRxString(gsRxString);

                        gsRxString = "";
                    }
                }
            }
            catch
            {
                // A frame the driver could not take is dropped, so the next frame starts clean.
                gsRxString = "";
            }
        }

        // отправляет команду в прибор
        private static void WriteSerialPort(Byte[] TxBytes)
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            try
            {
                // If the port is closed, the command is dropped without setting an error.
                if (serialPort.IsOpen == true)
                {
                    serialPort.Write(TxBytes, 0, TxBytes.Length);
                    // The sent bytes are also stored as ASCII text in sTxString.
                    deviceDriver.gstExchangeParams.sTxString = System.Text.Encoding.ASCII.GetString(TxBytes);
                }
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorWriteToPort;
            }
        }

        // расчитывает и выводит расчетное время и код ошибки в режиме тестирования счетчиков
        // или алгоритмов при постоянной мощности
        private static void ViewEndTimeMistakemode(int index, int value, double power, ref DeviceParams dp)
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // value is the output's EndTimeCount; the estimate is updated only while it is below
            // gMaxTime.
            int maxTime = gMaxTime;
            try
            {
                if (value < maxTime)
                {
                    gTimeToEnd = 0;
                    // Zero power or zero MetterReduct would make k1 infinite, so the 3600 default
                    // is reported instead.
                    if ((power != 0) && (dp.mistakeParam[index].MetterReduct != 0))
                    {
                        // Worked example of the estimate: power 1000 and MetterReduct 1000 give k1
                        // = 1 / (1e6 / 3.6e6) = 3.6. With maxTime 100, floor(100 / 3.6) = 27, 27 *
                        // 3.6 + 1 = 98.2, and the result rounds to 98. Later events count this
                        // down by 1. When it reaches 0, it is recomputed.
                        if (0 == dp.mistakeParam[index].TimeMeasure)
                        {
                            // время подготовки
                            int timePrepare = 0;

                            // число периодов испытаний
                            double k1 = 1 / (power * dp.mistakeParam[index].MetterReduct / 3.6E6);

                            // расчетная продолжительность
                            timePrepare = (int)Math.Round(k1 * Math.Floor((double)maxTime / k1) + 1);
                            dp.mistakeParam[index].TimeMeasure = timePrepare;
                        }
                        else
                            dp.mistakeParam[index].TimeMeasure -= 1;

                        // проверяем, что полное оставшееся время испытаний
                        // не превышает 30 минут
                        if (dp.mistakeParam[index].TimeMeasure <= 1800)
                            gTimeToEnd = dp.mistakeParam[index].TimeMeasure;
                        else   // если превышает время испытаний - уходим на повтор расчетов
                        {
                            // Estimates over 1800 are shown as 1800. TimeMeasure is reset to 0, so
                            // the next event recomputes it from scratch.
                            gTimeToEnd = 1800;
                            dp.mistakeParam[index].TimeMeasure = 0;
                        }


                    }
                    else // по умолчанию - 1 час
                        gTimeToEnd = 3600;
                    // The time is published only while the output's result flag is not pending.
                    switch (index)
                    {
                        case 0:
                            if (0 == gIsMistake0)
                                gTimeToEndOut0 = gTimeToEnd;
                            break;
                        case 1:
                            if (0 == gIsMistake1)
                                gTimeToEndOut1 = gTimeToEnd;
                            break;
                        case 2:
                            if (0 == gIsMistake2)
                                gTimeToEndOut2 = gTimeToEnd;
                            break;
                        case 3:
                            if (0 == gIsMistake3)
                                gTimeToEndOut3 = gTimeToEnd;
                            break;
                    }
                }
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorTimeToEnd;
            }
        }

        // выводит значение ошибки результатов тестирования счетчика или анализаотора сетей.
        // значение равно -1, если в ходе теста произошел отказ
        private static void ViewMistake(int index, double mistakeValue)
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // -1 in the time field tells callers that a result is ready. An index outside 0..3 is
            // ignored.
            switch (index)
            {
                case 0:
                    gMistakeValue0 = mistakeValue;
                    gIsMistake0 = 1;
                    gTimeToEndOut0 = -1;
                    break;
                case 1:
                    gMistakeValue1 = mistakeValue;
                    gIsMistake1 = 1;
                    gTimeToEndOut1 = -1;
                    break;
                case 2:
                    gMistakeValue2 = mistakeValue;
                    gIsMistake2 = 1;
                    gTimeToEndOut2 = -1;
                    break;
                case 3:
                    gMistakeValue3 = mistakeValue;
                    gIsMistake3 = 1;
                    gTimeToEndOut3 = -1;
                    break;
            }
        }

        // принудительное изменение времени измерения потенциала
        // и режима работы преобразователя в счетчиковый режим работы
        private static void ChangeTimeMeasure()
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // сохраняем число изменений времени для изменения режима работы
            int measureCount = 1;
            // Both branches pass 1 to SetMeasureCount.
            try
            {
                // проверяем режим работы на необходимость принудительного изменения
                // режима работы преобразователя на счетчиковый
                if ((DeviceWorkMode.mode_MeasureMistake == deviceDriver.geDeviceWorkMode) || (DeviceWorkMode.mode_CalibrateAngle == deviceDriver.geDeviceWorkMode))
                    measureCount = 1;

                // выполняем установку различных частот потенциала
                deviceDriver.SetMeasureCount(measureCount);
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorChangeTimeMeasure;
            }
        }

        // принудительное изменение параметров измерений в режиме тестирования
        // когда необходимо
        private static void ChangeMeasureParam()
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            try
            {
                // вырабатываем параметры схемы включения счетчика
                ConnectionType ct;
                // us becomes 3 in the two mistake modes and stays 1 otherwise, so geDeviceWorkMode
                // must be set before this runs.
                switch (gSxemVkl)
                {
                    case 0:
                        ct = ConnectionType.conType_3p4w;
                        break;
                    case 1:
                        ct = ConnectionType.conType_3p3w;
                        break;
                    case 2:
                        ct = ConnectionType.conType_1p2w;
                        break;
                    default:
                        ct = ConnectionType.conType_1p2w;
                        break;
                }

                // устанавливаем параметры основного канала
                DeviceMeasureChannel dmch = DeviceMeasureChannel.channel_U1;

                // устанавливаем параметры уставок всегда в 1
                byte us = 1;

                // устанавливаем режим обработки базы
                byte _base = 0;

                // проверяем режим работы на необходимость принудительного изменения
                // режима работы преобразователя на счетчиковый
                if ((DeviceWorkMode.mode_MeasureMistake == deviceDriver.geDeviceWorkMode) || (DeviceWorkMode.mode_CalibrateAngle == deviceDriver.geDeviceWorkMode))
                    us = 3;

                // вызываем функцию установки измеряемых параметров
                deviceDriver.SetMeasureParam(ct, dmch, us, _base);
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorChangeMeasureParam;
            }
        }

        // стартовые установки при начале тестирования
        private static void StartExchange()
        {
            // если предыдущие операции выполнены с ошибкой - уходим
            if (gLastError != (int)Errors.NoError)
                return;

            // The time and measurement parameters are set before the exchange starts. The all-zero
            // SetMistakeParam then leaves no test active until AdditionalModeTest sends real
            // settings.
            try
            {
                // изменяет время получения потенциала
                ChangeTimeMeasure();

                // изменяем параметры измерения - схема, входные каналы и т.д.
                ChangeMeasureParam();

                // запускает обмен с прибором
                deviceDriver.StartExchange();

                // инициализирует параметры тестирования на недопустимые значения
                // это протекает до выполнения команды на тестирование
                deviceDriver.SetMistakeParam(0, new byte[4],
                    0, 0, new byte[4], new byte[4]);
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorStartExchange;
            }
        }

        // выбирает значение передаваемого прибору для тестирования
        // для алгоритма
        private static DeviceMeasureParam EnergyToIndex(int indEn)
        {
            //начальное значение - суммарная активная мощность
            DeviceMeasureParam dmp = DeviceMeasureParam.meas_PE;

            // The result is later used as an index into daDeviceMeasureMainParam. An index outside
            // 0..7 keeps meas_PE.
            switch (indEn)
            {
                case 0:
                    dmp = DeviceMeasureParam.meas_PE;
                    break;
                case 1:
                    dmp = DeviceMeasureParam.meas_QPVE;
                    break;
                case 2:
                    dmp = DeviceMeasureParam.meas_QPIFE;
                    break;
                case 3:
                    dmp = DeviceMeasureParam.meas_QDE;
                    break;
                case 4:
                    dmp = DeviceMeasureParam.meas_QNTE;
                    break;
                case 5:
                    dmp = DeviceMeasureParam.meas_QHARME;
                    break;
                case 6:
                    dmp = DeviceMeasureParam.meas_QDINTE;
                    break;
                case 7:
                    dmp = DeviceMeasureParam.meas_SE;
                    break;
            }
            return dmp;
        }

        // выполняет тестирование счетчика
        private static void AdditionalModeTest(bool start)
        {
            // There is no error check at entry; each called method checks gLastError itself.
            try
            {
                // запуск тестирования
                if (true == start)
                {
                    // The exchange is started only once; later test starts reuse it.
                    if (false == deviceDriver.gstExchangeParams.IsExchangeRunning)
                        StartExchange();
                    // The mode is set before ChangeTimeMeasure and ChangeMeasureParam because both
                    // read it to choose the mistake-mode values.
                    deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureMistake;
                    ChangeTimeMeasure();
                    ChangeMeasureParam();

                    // начинаем тестироание прибора
                    if (DeviceWorkMode.mode_MeasureMistake == deviceDriver.geDeviceWorkMode)
                    {
                        // признак того, что будем выдавать сигнал
                        byte flg = 1;

                        // очищаем данные о результатах тестирования
                        for (int i = 0; i < 4; i++)
                            deviceDriver.ClearMeasureMistakeParam(i);

                        // массив признаков проверки выходов для алгоритма
                        byte[] kvs = new byte[4];
                        // Arrays are built in output order 0..3, matching mistakeParam[0..3].
                        kvs[0] = gFront0;
                        kvs[1] = gFront1;
                        kvs[2] = gFront2;
                        kvs[3] = gFront3;

                        // число проверок строба
                        int maxkol = gMaxTime;

                        // выбор схемы включения
                        byte mod = 0;

                        // массив признаков - проверка выходов
                        byte[] ins = new byte[4];
                        ins[0] = gIn0;
                        ins[1] = gIn1;
                        ins[2] = gIn2;
                        ins[3] = gIn3;

                        // массив признаков разрешения тестирования по данному выходу
                        byte[] dels = new byte[4];
                        dels[0] = gDel0;
                        dels[1] = gDel1;
                        dels[2] = gDel2;
                        dels[3] = gDel3;

                        // выполняем заполнение метрологических настроек тестирования
                        deviceDriver.gstDeviceParams.mistakeParam[0].MetterReduct = gImp0;
                        // MetterReduct must be set before tests run, because
                        // ViewEndTimeMistakemode divides by it.
                        deviceDriver.gstDeviceParams.mistakeParam[1].MetterReduct = gImp1;
                        deviceDriver.gstDeviceParams.mistakeParam[2].MetterReduct = gImp2;
                        deviceDriver.gstDeviceParams.mistakeParam[3].MetterReduct = gImp3;

                        // MeasurePower selects which main parameter is read as the power for the
                        // time estimate.
                        deviceDriver.gstDeviceParams.mistakeParam[0].MeasurePower = EnergyToIndex(gEnr0);
                        deviceDriver.gstDeviceParams.mistakeParam[1].MeasurePower = EnergyToIndex(gEnr1);
                        deviceDriver.gstDeviceParams.mistakeParam[2].MeasurePower = EnergyToIndex(gEnr2);
                        deviceDriver.gstDeviceParams.mistakeParam[3].MeasurePower = EnergyToIndex(gEnr3);

                        // запускаем тестирование
                        deviceDriver.SetMistakeParam(flg, kvs, maxkol, mod, ins, dels);
                    }
                    // StopMistake sends the stop command only when this flag is true.
                    gFlagAdditionalModeTest = true;
                }
                else
                {
                    // останов тестирования
                    deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureMistake;

                    // массив признаков проверки выходов
                    byte[] kvs = new byte[4] { 0, 0, 0, 0 };

                    // число проверок строба
                    int maxkol = 0;

                    // схема включения
                    byte mod = 0;

                    // массив признаков разрешений по выходам
                    byte[] ins = new byte[4] { 0, 0, 0, 0 };
                    // Sending all zeros with flag 0 ends the test on every output.
                    byte[] dels = new byte[4] { 0, 0, 0, 0 };

                    // останавливаем тестироание
                    deviceDriver.SetMistakeParam(0, kvs, maxkol, mod, ins, dels);

                    // The mode is still mode_MeasureMistake here, so the parameters are re-sent with the
                    // mistake-mode values.
                    ChangeTimeMeasure();
                    ChangeMeasureParam();

                    gFlagAdditionalModeTest = false;
                }
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorAdditionalModeTest;
            }

        }

        // обработчик событий
        private static void InitNewDeviceEvent(DeviceEvents evnt)
        {
            // Raised by the driver; this is ignored while an error is pending.
            if (gLastError != (int)Errors.NoError)
                return;
            try
            {
                switch (evnt)
                {
                    case DeviceEvents.EVNT_IsNewMeasure:                                // новое измерение
                        gIsNewMeasure = 1;
                        break;
                    // Only outputs with a pending time update are processed. The flag is then
                    // cleared so the same update is not applied twice.
                    case DeviceEvents.EVNT_IsNewErrorTime:                     // оставшееся время тестирования
                        for (int i = 0; i < 4; i++)
                        {
                            if (deviceDriver.gstDeviceParams.mistakeParam[i].IsErrorTimeExist)
                            {
                                // счетчик оставшегося времени
                                int endTimeCount = deviceDriver.gstDeviceParams.mistakeParam[i].EndTimeCount;

                                // измеренное значение параметра
                                double measuredPower = deviceDriver.GetLastMeasure().
                                    daDeviceMeasureMainParam[(int)deviceDriver.gstDeviceParams.mistakeParam[i].MeasurePower];
                                ViewEndTimeMistakemode(i, endTimeCount, measuredPower, ref deviceDriver.gstDeviceParams);
                                deviceDriver.gstDeviceParams.mistakeParam[i].IsErrorTimeExist = false;
                            }
                        }
                        break;
                    // Each pending result is published once and its flag cleared.
                    case DeviceEvents.EVNT_IsNewMistake:
                        for (int i = 0; i < 4; i++)
                        {
                            if (deviceDriver.gstDeviceParams.mistakeParam[i].IsMistakeExist)
                            {
                                double d = deviceDriver.gstDeviceParams.mistakeParam[i].MetterMistake;
                                // Zeroing TimeMeasure makes the next time estimate for this output
                                // start fresh.
                                deviceDriver.gstDeviceParams.mistakeParam[i].TimeMeasure = 0;
                                ViewMistake(i, d);
                                deviceDriver.gstDeviceParams.mistakeParam[i].IsMistakeExist = false;
                            }
                        }
                        break;
                }
            }
            catch
            {
                if (gLastError == (int)Errors.NoError)
                    gLastError = (int)Errors.ErrorInitNewDeviceEvent;
            }
        }

        // запускает измерение с прибором по порту
        public static int StartMeasure(int MaxTime, int PortNamber, int PortSpeed, int SxemVkl)
        {
            // Init clears any earlier sticky error, so a new start is always attempted.
            Init();

            // These values must be stored before ConnectDevice, which reads the port number and
            // speed.
            gMaxTime = MaxTime;
            gPortNamber = PortNamber;
            gPortSpeed = PortSpeed;
            gSxemVkl = SxemVkl;

            // подключаемся к порту
            ConnectDevice();

            // A port failure returns here, before any exchange or mode change.
            if (gLastError != (int)Errors.NoError)
                return gLastError;

            // стартуем обмен с прибором
            if (false == deviceDriver.gstExchangeParams.IsExchangeRunning)
                StartExchange();

            // устанавливаем измерительный режим
            deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureParam;

            // производим принудительную смену режима работы
            ChangeTimeMeasure();

            // производим принудительную смену параметров измерения
            ChangeMeasureParam();

            // возвращаем код последней ошибки
            return gLastError;
        }

        // запускает режим тестирования
        public static int StartMistake(byte In0, byte In1, byte In2, byte In3,
                                        byte Del0, byte Del1, byte Del2, byte Del3,
                                        byte Front0, byte Front1, byte Front2, byte Front3,
                                        double Imp0, double Imp1, double Imp2, double Imp3,
                                        int Enr0, int Enr1, int Enr2, int Enr3,
                                        int MaxTime, int PortNamber, int PortSpeed, int SxemVkl)
        {
            // Init clears the previous error and results; a nonzero code here means object
            // creation failed.
            Init();

            // проверяем результат инициализации
            if (gLastError != (int)Errors.NoError)
                return gLastError; 

            // сохраняем значения входных выходов
            gIn0 = In0;
            // The remaining inputs are stored the same way, in output order 0..3.
            gIn1 = In1;
            gIn2 = In2;
            gIn3 = In3;

            // сохранение байт разрешения выходов
            gDel0 = Del0;
            gDel1 = Del1;
            gDel2 = Del2;
            gDel3 = Del3;

            // сохранение байт ппризнака проверки выходов
            gFront0 = Front0;
            gFront1 = Front1;
            gFront2 = Front2;
            gFront3 = Front3;

            // сохранение байт постоянных импульсов
            gImp0 = Imp0;
            gImp1 = Imp1;
            gImp2 = Imp2;
            gImp3 = Imp3;

            // сохранение байт участвующих энергий
            gEnr0 = Enr0;
            gEnr1 = Enr1;
            gEnr2 = Enr2;
            gEnr3 = Enr3;

            // сохранение общих параметров
            gMaxTime = MaxTime;
            gPortNamber = PortNamber;
            gPortSpeed = PortSpeed;
            gSxemVkl = SxemVkl;

            // когда все значения равны 0, то прибор не может вырабатывать что-то
            // выдаем сообщение, что на ходу ничего нет
            if ((0 == gIn0) & (0 == gIn1) & (0 == gIn2) & (0 == gIn3))
            {
                // No port is opened and no test is started in this case.
                gLastError = (int)Errors.ErrorNoInput;
            }
            else
            {
                // подключаемся к порту
                ConnectDevice();
                // On a port error, the test is never started.
                if (gLastError != (int)Errors.NoError)
                    return gLastError;

                // запуск тестирования
                AdditionalModeTest(true);
            }

            // возвращаем результат
            return gLastError;
        }

        // останавливает режим тестирования
        public static int StopMistake()
        {
            // останов тестирования
            if (true == gFlagAdditionalModeTest)
                AdditionalModeTest(false);

            // If no test is running, this only returns the current error code.
            return gLastError;
        }

        // возвращает значение параметра погрешности тестирования счетчика/анализатора сетей
        public static double GetMistake(byte In)
        {
            // An index outside 0..3 returns 0.0, the same as "no value".
            double Result = 0.0D;
            switch (In)
            {
                case 0:
                    Result = gMistakeValue0;
                    break;
                case 1:
                    Result = gMistakeValue1;
                    break;
                case 2:
                    Result = gMistakeValue2;
                    break;
                case 3:
                    Result = gMistakeValue3;
                    break;
            }
            return Result;
        }

        // возвращает признак наличия результата тестирования и сбрасывает его
        public static double IsMistake(byte In)
        {
            // Read-and-clear: it returns 1.0 once per result, then 0.0 until the next result.
            double Result = 0.0D;
            switch (In)
            {
                case 0:
                    Result = gIsMistake0;
                    gIsMistake0 = 0;
                    break;
                case 1:
                    Result = gIsMistake1;
                    gIsMistake1 = 0;
                    break;
                case 2:
                    Result = gIsMistake2;
                    gIsMistake2 = 0;
                    break;
                case 3:
                    Result = gIsMistake3;
                    gIsMistake3 = 0;
                    break;
            }
            return Result;
        }

        // возвращает оставшееся время до окончания тестирования
        public static int GetTimeToEnd(byte In)
        {
            // -1 means a result is ready; an index outside 0..3 returns 0.
            int Result = 0;
            switch (In)
            {
                case 0:
                    Result = gTimeToEndOut0;
                    break;
                case 1:
                    Result = gTimeToEndOut1;
                    break;
                case 2:
                    Result = gTimeToEndOut2;
                    break;
                case 3:
                    Result = gTimeToEndOut3;
                    break;
            }
            return Result;
        }

        // возвращает код ошибки, возникший при обработке команд
        public static int GetLastErr()
        {
            // 0 means no error; otherwise it is one of the Errors codes.
            return gLastError;
        }

        // возвращает байт. признака наличия новых результатов измерений
        public static byte IsNewMeasure()
        {
            // Read-and-clear, so a second call without a new event returns 0.
            byte Result = gIsNewMeasure;
            gIsNewMeasure = 0;
            return Result;
        }

        // возвращает результаты последнего измерения с прибора
        public static bool GetNewMeasure(ref DeviceMeasureResult dmr)
        {
            // Results are taken oldest first and removed. On an empty list dmr is left unchanged
            // and false is returned.
            if (deviceDriver.gvaDeviceMeasureResultArray.Count > 0)
            {
                dmr = deviceDriver.gvaDeviceMeasureResultArray[0];
                deviceDriver.gvaDeviceMeasureResultArray.RemoveAt(0);
                return true;
            }
            else
                return false;
        }
    } // class EnergToET
} // namespace ClassLibraryCE603ET
