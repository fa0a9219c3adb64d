/*
 * Collects the shared vocabulary of the plugin's exchange with the device: text codes for commands
 * and reply parameters, structs for exchange state, device settings and per-channel error data,
 * and enums that number harmonic components, events and work modes. Everything here is data. The
 * only logic is the DeviceParams constructor, which sizes every per-phase array from one phase
 * count. Several command codes and reply IDs share the same string, so the text of a code alone
 * does not tell a request from its answer.
 */
using System.Collections;
using CE60x.Defines;

namespace CE603_Plugin.Defines
{
    public class Constant
    {
        /// <summary>
        /// Held as a byte, so it fits byte-typed counts and indexes without a cast.
        /// </summary>
        public const byte HARMONIC_COUNT = 40;
    }

    public class Prefix
    {
        /// <summary>
        /// Declared as char rather than string, so they compare directly against single characters
        /// of a received or built text.
        /// </summary>
        public const char BEGIN = '[';
        public const char END = ']';

        /// <summary>
        /// Command codes are either two or four characters long, so code that splits a frame cannot
        /// assume a fixed code length.
        /// </summary>
        public const string cmd_START = "ST";
        public const string cmd_STOP = "SP";
        public const string cmd_SET_LIMIT = "LS";
        /// <summary>
        /// Same text as id_LIMIT_I, and cmd_SET_LIMIT_U likewise equals id_LIMIT_U; a string
        /// comparison sees one value for each pair.
        /// </summary>
        public const string cmd_SET_LIMIT_I = "STLI";
        public const string cmd_SET_LIMIT_U = "STLU";
        public const string cmd_SET_MEASURE_PARAM = "SC";
        public const string cmd_SET_MISTAKE_PARAM = "SE";
        /// <summary>
        /// cmd_SET_ENERGY_PARAM and cmd_SET_ENERGY_STOP equal id_ENERGY_START and id_ENERGY_STOP,
        /// and cmd_SET_DOSING_PARAM equals id_DOSING_DONE, so each pair is a single string.
        /// </summary>
        public const string cmd_SET_ENERGY_PARAM = "SEVS";
        public const string cmd_SET_ENERGY_STOP = "SEVP";
        public const string cmd_SET_DOSING_PARAM = "DOZE";
        public const string cmd_START_DOSING = "DOZS";
        public const string cmd_READ_CALIB = "CR";
        public const string cmd_WRITE_CALIB = "CW";
        /// <summary>
        /// Same text as id_VERSION.
        /// </summary>
        public const string cmd_READ_VERSION = "VERS";
        public const string cmd_READ_REDUCT = "KR";
        public const string cmd_WRITE_REDUCT = "KW";
        public const string cmd_SET_REDUCT = "KS";
        public const string cmd_SET_CALIB_FREQ = "KC";
        public const string cmd_GET_DESCRIPTOR = "DSCG";

        // ID параметров, программные и измеренные
        public const string id_EVENT = "EVNT";
        public const string id_LIMIT = "LIMT";
        public const string id_LIMIT_I = "STLI";
        public const string id_LIMIT_U = "STLU";
        /// <summary>
        /// Holds 52 entries: the frequency code, five groups of three for voltage and current
        /// values, then nine groups of four (eight power groups plus power factor), each group
        /// being three phases and one ending in E. Being static and not readonly, the array
        /// reference is shared by every user of the class.
        /// </summary>
        public static string[] id_FMeasParam = { 
            // напряжения, токи
                    "FRQ1", 
                    "FUL1", "FUL2", "FUL3",
                    "FUP1", "FUP2", "FUP3",
                    "FUM1", "FUM2", "FUM3",
                    "FIR1", "FIR2", "FIR3",
                    "FIM1", "FIM2", "FIM3",
            // мощности полные и активные (ФУ)
                    "FPW1", "FPW2", "FPW3", "FPWE",
            // мощности полные и активные (УГО)
                    "FQV1", "FQV2", "FQV3", "FQVE",
                    "FQG1", "FQG2", "FQG3", "FQGE",
            // мощности реактивные (d)
                    "FQD1", "FQD2", "FQD3", "FQDE",
            // мощности реактивные (n)
                    "FQN1", "FQN2", "FQN3", "FQNE",
            // мощности реактивные (h)
                    "FQH1", "FQH2", "FQH3", "FQHE",
            // мощности реактивные (e)
                    "FQE1", "FQE2", "FQE3", "FQEE",
            // мощности реактивные (i)
                    "FQI1", "FQI2", "FQI3", "FQIE",
            // коэффициент мощности
                    "FS_1", "FS_2", "FS_3", "FS_E"
        };
        /// <summary>
        /// Lines up with id_FMeasParam position by position, with R in place of F, so an index in
        /// one array names the matching quantity in the other: index 16 is FPW1 there and RPW1
        /// here. Index 0 is the same FRQ1 in both.
        /// </summary>
        public static string[] id_RMeasParam = { 
            // напряжения, токи
                    "FRQ1", 
                    "RUL1", "RUL2", "RUL3",
                    "RUP1", "RUP2", "RUP3",
                    "RUM1", "RUM2", "RUM3",
                    "RIR1", "RIR2", "RIR3",
                    "RIM1", "RIM2", "RIM3",
            // мощности полные и активные (ФУ)
                    "RPW1", "RPW2", "RPW3", "RPWE",
            // мощности полные и активные (УГО)
                    "RQV1", "RQV2", "RQV3", "RQVE",
                    "RQG1", "RQG2", "RQG3", "RQGE",
            // мощности реактивные (d)
                    "RQD1", "RQD2", "RQD3", "RQDE",
            // мощности реактивные (n)
                    "RQN1", "RQN2", "RQN3", "RQNE",
            // мощности реактивные (h)
                    "RQH1", "RQH2", "RQH3", "RQHE",
            // мощности реактивные (e)
                    "RQE1", "RQE2", "RQE3", "RQEE",
            // мощности реактивные (i)
                    "RQI1", "RQI2", "RQI3", "RQIE",
            // коэффициент мощности
                    "RS_1", "RS_2", "RS_3", "RS_E"
        };
        public const string id_F0_FREQ = "FRQ0";
        public const string id_F0_INDEX = "PIDX";
        public const string id_F0_REDUCT = "TRF0";
        public const string id_ENERGY_START = "SEVS";
        public const string id_ENERGY_STOP = "SEVP";
        public const string id_ENERGY = "NRGY";
        public const string id_DOSING_DONE = "DOZE";
        public const string id_CALIB = "COEF";
        public const string id_VERSION = "VERS";

        public const string id_DESCRIPTOR_HEAD = "DSLH";
        public const string id_DESCRIPTOR = "DSLL";

        /// <summary>
        /// These three IDs are three characters long, unlike the four-character IDs around them.
        /// </summary>
        public const string id_PART_OF_TIME = "DTM";
        public const string id_IMPULSE_COUNT = "IMP";
        public const string id_ERROR_TIME = "ETM";

        public const string id_REDUCT = "CNST";

        // массивы гармоник тока и напряжения
        public const string id_ZM = "ZM";
        /// <summary>
        /// id_ZM is the first two characters of this ID and the five below, so a prefix test
        /// against id_ZM matches all six.
        /// </summary>
        public const string id_ZMU1 = "ZMU1";
        public const string id_ZMU2 = "ZMU2";
        public const string id_ZMU3 = "ZMU3";

        public const string id_ZMI1 = "ZMI1";
        public const string id_ZMI2 = "ZMI2";
        public const string id_ZMI3 = "ZMI3";

        // код команды считывания гармоник
        public const string id_HARM = "HARM";
    }
    //*********************************************
    // структура для управления обменом данными
    public struct ExchangeParams
    {
        /// <summary>
        /// Command is a struct, so copying an ExchangeParams copies this command with it rather
        /// than sharing it.
        /// </summary>
        public Command tempCmd;

        public string sRxString;
        public string sTxString;

        /// <summary>
        /// A byte counter; incremented past 255 in the default unchecked context it wraps to 0.
        /// </summary>
        public byte iCountRepeatCommand;

        /// <summary>
        /// All four flags are false in a default ExchangeParams, meaning no exchange running, no
        /// reply awaited and no repeat requested.
        /// </summary>
        public bool IsExchangeRunning;
        public bool IsWaitAnswer;
        public bool IsRepeatCommand;
        public bool IsIgnoreExchangeError;
    }
    // структура команды для запроса измерений
    public struct Command
    {
        public string cmdID;
        public string cmdParam;
    }
    //*********************************************
    // структура для хранения информации о режиме Коррекция
    public struct CorrectionParam
    {
        /// <summary>
        /// Every flag defaults to false, so a default CorrectionParam selects no correction.
        /// </summary>
        public bool correct_AllParam;
        public bool correct_UrmsIrms;
        public bool correct_Ul;
        public bool correct_UmIm;
        public bool correct_P;
        public bool correct_Qpv;
        public bool correct_Qd;
        public bool correct_Qdint;
        public bool correct_Qnt;
    }
    //*********************************************
    // структура для хранения и вывода статуса
    public struct DeviceParams
    {
        public ConnectionType connectionType;
        public DeviceMeasureChannel measureChannel;

        public byte deviceModification;
        public int activePhaseIndex;

        public double[,] energyArray;

        public double dosingEnergyValue;
        public DeviceMeasureParam dosingEnergyMeasureComponent;
        public double dosingE;
        public bool[] fl_EnergyRun;

        public int countLimitI;
        public int countLimitIt;
        public int countLimitU;
        public int countLimitUt;
        public ArrayList limitIndexI;
        public ArrayList limitValueI;
        public ArrayList limitIndexU;
        public ArrayList limitValueU;

        public double windowInSecond;
        public double calibrateFreq;
        public double[] calibrateTgU1I1;
        public double[] calibrateTgUnIn;

        /// <summary>
        /// Assigns every field of the struct. phaseCount sets the length of Limit, Limit_U,
        /// IsOverflow and both calibrateTg arrays, while energyArray (8 by 4), fl_EnergyRun (4) and
        /// mistakeParam (4) have fixed sizes. With phaseCount 3 Limit holds three zeros; with 0 the
        /// per-phase arrays are empty. A DeviceParams made with default or the parameterless form
        /// skips this and leaves every array and list null.
        /// </summary>
        public DeviceParams(byte phaseCount)
        {
            deviceModification = 0;

            activePhaseIndex = 0;

            energyArray = new double[8, 4];

            dosingEnergyValue = 0;
            dosingEnergyMeasureComponent = DeviceMeasureParam.meas_PE;
            dosingE = 0;
            fl_EnergyRun = new bool[4];

            // countLimitI and countLimitU start at 1 even though limitIndexI and the other limit
            // lists start with no items.
            countLimitI = 1;
            countLimitIt = 0;
            countLimitU = 1;
            countLimitUt = 0;
            // ArrayList is untyped, so items read back are object and need a cast, and value types
            // stored in it are boxed.
            limitIndexI = new ArrayList();
            limitValueI = new ArrayList();
            limitIndexU = new ArrayList();
            limitValueU = new ArrayList();

            // Fields declared after the constructor, such as firmwareVersion and Frequency_F0, get
            // their starting values here because a struct field cannot rely on a declaration
            // initializer in this form.
            firmwareVersion = 0;

            windowInSecond = 2.5;
            calibrateFreq = 1;
            calibrateTgU1I1 = new double[phaseCount];
            calibrateTgUnIn = new double[phaseCount];
            connectionType = ConnectionType.conType_3p3w;

            measureChannel = DeviceMeasureChannel.channel_U1;

            Frequency_F0 = 0;
            Reduct_F0 = 1;

            reduct = 0;

            ParamIndex_F0 = 0;

            Debug = 0;
            lastEvent = 0;

            Limit = new int[phaseCount];
            Limit_U = new int[phaseCount];
            IsOverflow = new bool[phaseCount];

            mistakeParam = new MistakeParam[4];

            averagingMode = ParamAveragingMode.averaging_Mean;

            // Limit_U is left out of this loop and keeps the zeros a new int array holds.
            for (int i = 0; i < phaseCount; i++)
            {
                Limit[i] = 0;
                IsOverflow[i] = false;
                calibrateTgU1I1[i] = 0;
                calibrateTgUnIn[i] = 0;
            }
        }

        public int[] Limit;
        public int[] Limit_U;
        public bool[] IsOverflow;
        public double Frequency_F0;
        public double Reduct_F0;
        public double reduct;
        public long ParamIndex_F0;
        public int Debug;
        public int lastEvent;
        public double firmwareVersion;
        /// <summary>
        /// Has four elements whatever phaseCount is; each starts with numeric fields zero, flags
        /// false and MistakeString null.
        /// </summary>
        public MistakeParam[] mistakeParam;
        public ParamAveragingMode averagingMode;
    }
    //*********************************************
    // структура для записи коеффициентов
    public struct CalibStruct
    {
        public int index;
        public double value;
    }
    //*********************************************
    // структура для хранения информации об отдельной метрологической величине
    public struct MistakeParam
    {
        public int Delimeter;
        public double MetterReduct;
        public DeviceMeasureParam MeasurePower;
        public double PartOfTime;
        public int ImpulsCount;
        public int EndTimeCount;
        public int TimeMeasure;
        public bool IsErrorTimeExist;
        public bool IsMistakeExist;
        public double MetterMistake;
        public string MistakeString;
    }
    // коды гармоник для команды на считывание
    public enum HarmonicComplexComponent
    {
        /// <summary>
        /// Values alternate real (even) and imaginary (odd) parts of one quantity, so value / 2
        /// gives the pair and value % 2 the part: harm_ImUb = 3 gives pair 1, part 1. Values 0 to
        /// 11 cover phase voltages and currents, 12 to 23 the line voltages in both directions.
        /// </summary>
        harm_ReUa = 0,
        harm_ImUa = 1,
        harm_ReUb = 2,
        harm_ImUb = 3,
        harm_ReUc = 4,
        harm_ImUc = 5,
        harm_ReIa = 6,
        harm_ImIa = 7,
        harm_ReIb = 8,
        harm_ImIb = 9,
        harm_ReIc = 10,
        harm_ImIc = 11,

        harm_ReUab = 12,
        harm_ImUab = 13,
        harm_ReUbc = 14,
        harm_ImUbc = 15,
        harm_ReUca = 16,
        harm_ImUca = 17,
        harm_ReUba = 18,
        harm_ImUba = 19,
        harm_ReUcb = 20,
        harm_ImUcb = 21,
        harm_ReUac = 22,
        harm_ImUac = 23,

        /// <summary>
        /// Equals the number of members before it, so it can size an array indexed by this enum.
        /// </summary>
        harm_count = 24
    }
    public enum DeviceEvents
    {
        /// <summary>
        /// Numbered 0 to 13 without gaps.
        /// </summary>
        EVNT_IsConnected = 0,           // общие события прибора
        EVNT_IsDisconnected = 1,

        EVNT_IsNewEvent = 2,
        EVNT_IsNewLimit = 3,
        EVNT_IsNewMeasure = 4,
        EVNT_IsNewCalib = 5,
        EVNT_IsNewErrorTime = 6,
        EVNT_IsNewMistake = 7,
        EVNT_IsNewReduct = 8,
    
        EVNT_IsEnergyMeasStarted = 9,   // энергия - измерения
        EVNT_IsEnergyMeasStopped = 10,
        EVNT_IsEnergyPartOfTime = 11,   // новое значение электроэнергии в потоке измерений
        EVNT_IsNewEnergyDose = 12,      // посчитанное значение электроэнергии между командами старта и стопа
        EVNT_IsEnergyDosingDone = 13    // остановлен счет электроэнергии
    }

    // коды событий прибора (0 и 1 - ответ на команду)
    public enum MettrologyEvents
    {
        /// <summary>
        /// Values 2 to 4 equal the values of EVNT_IsNewEvent to EVNT_IsNewMeasure in DeviceEvents,
        /// so a bare integer means different things depending on the enum it is cast to; values 5
        /// to 21 have no member here.
        /// </summary>
        EV_KEY_CLICK = 2,
        EV_KEY_CLICK2 = 3,
        EV_KEY_CLICK3 = 4,
        EV_FAULT = 22,
        EV_FAULT_RETURN = 23
    }

    public enum DeviceWorkMode
    {
        /// <summary>
        /// Numbered 0 to 4 without gaps.
        /// </summary>
        mode_MeasureParam = 0,
        mode_MeasureMistake = 1,
        mode_MeasureEnergy = 2,
        mode_DosingEnergy = 3,
        mode_CalibrateAngle = 4
    }
}
