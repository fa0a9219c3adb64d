// Stand-in for the measuring instrument: the device's side of the text protocol "ID[param]" as
// DeviceDriver and DecoderTools read it. Every value is computed from the instrument's own
// voltage, current, angle and frequency and from what it was sent.
using System;
using System.Collections.Generic;
using System.Text;

using CE603_Plugin.Defines;

namespace DeviceStandIn
{
    public class Instrument
    {
        // индексы таблицы коэффициентов (поля SE603FramField)
        private const int FM_WINDOWS_IN_SECOND = 1, FM_ISP = 2, FM_Tg_UI1 = 3, FM_Tg_UI1n = 6, FramSize = 65;

        // масштаб комплексных составляющих гармоник (ZMU1..ZMI3)
        private const double HarmonicScale = 1e6;
        private const float FirmwareVersion = 1.2f;
        private const double DefaultF0Constant = 10000;

        // коэффициент формы синусоиды: среднее выпрямленное = действующее * 2√2/π
        private static readonly double MeanFactor = 2 * Math.Sqrt(2) / Math.PI;

        // фазовая погрешность каналов тока прибора, её компенсируют тангенсы Tg_UI
        private static readonly double[] PhaseErrorTg = { 0.0005, 0.0006, 0.0007 };

        // диапазоны тока по номеру предела (0 - автовыбор, без перегрузки)
        private static readonly double[] CurrentRange = { 0.1, 1, 5, 10, 50, 100 };

        private static readonly string[] ScaleTags = { "ZMU1", "ZMU2", "ZMU3", "ZMI1", "ZMI2", "ZMI3" };

        // четырёхбуквенные раньше двухбуквенных: лишние байты перед командой (тестовый символ порта) отбрасываются
        private static readonly string[] CommandIds = { "STLI", "STLU", "SEVS", "SEVP", "DOZE", "DOZS", "VERS",
                                                        "ST", "SP", "LS", "SC", "SE", "CR", "CW", "KR", "KW", "KS", "KC" };

        private enum Mode { Normal, Mistake, Energy, Dosing }

        // счёт импульсов поверяемого счётчика на одном входе
        private class MistakeInput
        {
            public bool Active, Started;
            public double Phase, Elapsed, Part;
            public int Count;
        }

        public double Voltage = 220;
        public double Current = 5;
        public double AngleDegrees = 30;
        public double Frequency = 50;

        /// <summary>
        /// Таблица коэффициентов (CR/CW); ISP хранится как целое.
        /// </summary>
        public readonly double[] Coefficients = new double[FramSize];

        /// <summary>
        /// Постоянная поверяемого счётчика на каждом входе, имп/кВт·ч.
        /// </summary>
        public readonly double[] MeterConstant = { 1000, 1000, 1000, 1000 };

        public event Action<byte[]> Output;

        private readonly object sync = new object();
        private readonly StringBuilder rx = new StringBuilder();
        private bool running, scaleSent;
        private Mode mode;
        private int connectionType = 1, measureChannel;
        private readonly int[] limitI = new int[3], limitU = new int[3];
        private readonly Dictionary<int, double> f0Constants = new Dictionary<int, double>();
        private int f0Index;
        private int mistakeTime;
        private readonly MistakeInput[] mistakeInputs = { new MistakeInput(), new MistakeInput(), new MistakeInput(), new MistakeInput() };
        private int energyMask;
        private bool dosing;
        private int dosingMode, dosingParam = 19;
        private double dose, dosed;

        public Instrument()
        {
            for (int i = 0; i < FramSize; i++) Coefficients[i] = 1.0;
            Coefficients[FM_WINDOWS_IN_SECOND] = 2.5;
            Coefficients[FM_ISP] = 1;
            for (int k = 0; k < 3; k++)
            {
                Coefficients[FM_Tg_UI1 + k] = PhaseErrorTg[k];
                Coefficients[FM_Tg_UI1n + k] = PhaseErrorTg[k];
            }
        }

        public void Receive(byte[] bytes)
        {
            lock (sync)
            {
                foreach (byte b in bytes)
                {
                    rx.Append((char)b);
                    if (b != ']') continue;
                    string frame = rx.ToString();
                    rx.Length = 0;
                    int open = frame.IndexOf('[');
                    if (open < 0) continue;
                    StringBuilder answer = new StringBuilder();
                    Execute(CommandId(frame.Substring(0, open)), frame.Substring(open + 1, frame.Length - open - 2), answer);
                    Append(answer, "EVNT", "0");
                    Send(answer);
                }
            }
        }

        /// <summary>
        /// Each call counts as one second of the instrument's time: dosing adds power/3600, an
        /// error period adds up to 1 to Elapsed, and the energy DTM is a fixed coefficient. With a
        /// caller interval other than 1000 ms, this time runs apart from the wall clock, unlike a
        /// device that keeps its own time.
        /// </summary>
        public void Tick()
        {
            lock (sync)
            {
                if (!running) return;
                double[] v = Measure();
                StringBuilder sb = new StringBuilder();
                if (!scaleSent)
                {
                    foreach (string tag in ScaleTags) Append(sb, tag, Hex(HarmonicScale));
                    scaleSent = true;
                }
                Append(sb, "HARM", Harmonics());
                if (mode == Mode.Energy || mode == Mode.Dosing)
                {
                    for (int i = 1; i < Prefix.id_FMeasParam.Length; i++) Append(sb, Prefix.id_RMeasParam[i], Hex(v[i]));
                }
                for (int i = 1; i < Prefix.id_FMeasParam.Length; i++) Append(sb, Prefix.id_FMeasParam[i], Hex(v[i]));
                // FRQ1 последним: по нему драйвер закрывает замер
                Append(sb, Prefix.id_FMeasParam[0], Hex(v[0]));

                TickMistake(sb, Math.Abs(v[19]));

                // энергия: доля времени, которую ветвь метрологии драйвера (coef 1) превращает в энергию секунды
                for (int n = 0; n < 4; n++)
                {
                    if ((energyMask & (1 << n)) != 0) Append(sb, "DTM" + (n + 1), Hex(Coefficients[FM_WINDOWS_IN_SECOND]));
                }

                if (dosing)
                {
                    dosed += Math.Abs(v[dosingParam < v.Length ? dosingParam : 19]) / 3600;
                    if (dosed >= dose) dosed = dose;
                    Append(sb, "NRGY", Hex(dosed));
                    if (dosed >= dose)
                    {
                        dosing = false;
                        Append(sb, "DOZE", "0" + dosingMode.ToString("X") + dosingParam.ToString("X2"));
                    }
                }
                Send(sb);
            }
        }

        private void Execute(string id, string param, StringBuilder answer)
        {
            switch (id)
            {
                case "ST":
                    running = true;
                    scaleSent = false;
                    break;
                case "SP":
                    running = false;
                    break;
                case "SC":
                    connectionType = param[0] - '1';
                    measureChannel = param[1] - '1';
                    break;
                case "LS":
                    ReadLimits(param, limitI);
                    AppendLimit(answer);
                    break;
                case "STLI":
                    ReadLimits(param, limitI);
                    Append(answer, "STLI", string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", limitI[0], limitI[1], limitI[2], OverloadFlags()));
                    break;
                case "STLU":
                    ReadLimits(param, limitU);
                    Append(answer, "STLU", string.Format("{0:X2}{1:X2}{2:X2}", limitU[0], limitU[1], limitU[2]));
                    break;
                case "SE":
                    {
                        // группа, полярность, время 4 hex, "0", маска входов, режим, делители
                        mistakeTime = Convert.ToInt32(param.Substring(2, 4), 16);
                        int mask = Convert.ToInt32(param.Substring(7, 1), 16);
                        for (int n = 0; n < 4; n++)
                        {
                            mistakeInputs[n] = new MistakeInput();
                            mistakeInputs[n].Active = (mask & (1 << n)) != 0;
                        }
                        if (mask != 0) mode = Mode.Mistake;
                        else if (mode == Mode.Mistake) mode = Mode.Normal;
                        break;
                    }
                case "SEVS":
                    {
                        int mask = Convert.ToInt32(param, 16);
                        energyMask |= mask;
                        mode = Mode.Energy;
                        Append(answer, "SEVS", mask.ToString());
                        break;
                    }
                case "SEVP":
                    {
                        int mask = Convert.ToInt32(param, 16);
                        energyMask &= ~mask;
                        if (energyMask == 0 && mode == Mode.Energy) mode = Mode.Normal;
                        Append(answer, "SEVP", mask.ToString());
                        break;
                    }
                case "DOZE":
                    dosingMode = Convert.ToInt32(param.Substring(1, param.Length - 3), 16);
                    dosingParam = Convert.ToInt32(param.Substring(param.Length - 2), 16);
                    mode = Mode.Dosing;
                    break;
                case "DOZS":
                    dose = FromHex(param);
                    dosed = 0;
                    dosing = true;
                    mode = Mode.Dosing;
                    break;
                case "CR":
                    {
                        int index = Convert.ToInt32(param, 16);
                        if (index >= FramSize) break;
                        Append(answer, "COEF", index == FM_ISP ? ((int)Coefficients[index]).ToString() : Hex(Coefficients[index]));
                        break;
                    }
                case "CW":
                    {
                        int index = Convert.ToInt32(param.Substring(0, 2), 16);
                        if (index >= FramSize) break;
                        Coefficients[index] = index == FM_ISP ? (byte)Convert.ToUInt32(param.Substring(2), 16) : FromHex(param.Substring(2));
                        break;
                    }
                case "VERS":
                    if (param == "02")
                    {
                        // описатель: число пределов по току и их границ, по напряжению - нет; предел n - диапазон CurrentRange[n - 1]
                        Append(answer, "DSLH", string.Format("{0:X2}{0:X2}0000", CurrentRange.Length));
                        for (int n = 1; n <= CurrentRange.Length; n++) Append(answer, "DSLL", n.ToString("X2") + Hex(CurrentRange[n - 1]) + "00");
                    }
                    Append(answer, "VERS", Hex(FirmwareVersion));
                    break;
                case "KR":
                    Append(answer, "CNST", Hex(F0Constant(Convert.ToInt32(param.Substring(0, 2), 16), Convert.ToInt32(param.Substring(2, 2), 16))));
                    break;
                case "KW":
                    f0Constants[Convert.ToInt32(param.Substring(0, 4), 16)] = FromHex(param.Substring(4));
                    break;
                case "KS":
                    f0Index = Convert.ToInt32(param, 16);
                    Append(answer, "FRQ0", Hex(F0Frequency()));
                    Append(answer, "PIDX", f0Index.ToString("X"));
                    Append(answer, "TRF0", Hex(F0Constant(f0Index, limitI[0])));
                    // драйвер выводит F0 только по событию пределов
                    AppendLimit(answer);
                    break;
                case "KC":
                    // выход F0 пересчитан по активной постоянной
                    Append(answer, "FRQ0", Hex(F0Frequency()));
                    AppendLimit(answer);
                    break;
            }
        }

        /// <summary>
        /// Ошибка по импульсам: период начинается и заканчивается фронтом импульса счётчика, первым
        /// после истечения заданного времени; DTM несёт долю времени внутри периода так, что эталонная
        /// энергия драйвера (ветвь погрешности, coef 3) равна энергии этой доли, IMP - число импульсов.
        /// </summary>
        private void TickMistake(StringBuilder sb, double power)
        {
            double partScale = Coefficients[FM_WINDOWS_IN_SECOND] / 3;
            for (int n = 0; n < 4; n++)
            {
                MistakeInput s = mistakeInputs[n];
                if (!s.Active) continue;
                double rate = power * MeterConstant[n] / 3.6e6; // импульсов в секунду
                double t = 0;
                while (true)
                {
                    double next = rate > 0 ? t + (1 - s.Phase) / rate : 2;
                    if (next > 1)
                    {
                        s.Phase += (1 - t) * rate;
                        if (s.Started)
                        {
                            s.Part += 1 - t;
                            s.Elapsed += 1 - t;
                        }
                        break;
                    }
                    s.Phase = 0;
                    if (s.Started)
                    {
                        s.Part += next - t;
                        s.Elapsed += next - t;
                        s.Count++;
                        if (s.Elapsed >= mistakeTime)
                        {
                            Append(sb, "DTM" + (n + 1), Hex(s.Part * partScale));
                            Append(sb, "IMP" + (n + 1), s.Count.ToString("X"));
                            s.Part = 0;
                            s.Elapsed = 0;
                            s.Count = 0;
                        }
                    }
                    s.Started = true;
                    t = next;
                }
                Append(sb, "DTM" + (n + 1), Hex(s.Part * partScale));
                s.Part = 0;
                Append(sb, "ETM" + (n + 1), ((int)s.Elapsed).ToString("X"));
            }
        }

        /// <summary>
        /// Значения в порядке DeviceMeasureParam: симметричная система, ток отстаёт на угол;
        /// в однофазной схеме фазы 2 и 3 пусты.
        /// </summary>
        private double[] Measure()
        {
            double[] v = new double[Prefix.id_FMeasParam.Length];
            double phi = AngleDegrees * Math.PI / 180;
            v[0] = Frequency;
            for (int k = 0; k < 3; k++)
            {
                int m = (k + 1) % 3;
                double u = PhaseU(k), i = PhaseI(k), um = PhaseU(m);
                double thk = -2 * Math.PI * k / 3, thm = -2 * Math.PI * m / 3;
                v[1 + k] = Math.Sqrt(Math.Pow(u * Math.Cos(thk) - um * Math.Cos(thm), 2) + Math.Pow(u * Math.Sin(thk) - um * Math.Sin(thm), 2));
                v[4 + k] = u;
                v[7 + k] = u * MeanFactor;
                v[10 + k] = i;
                v[13 + k] = i * MeanFactor;
                v[16 + k] = u * i * Math.Cos(phi);
                // все реактивные мощности синусоиды равны U·I·sin
                for (int g = 20; g <= 44; g += 4) v[g + k] = u * i * Math.Sin(phi);
                v[48 + k] = u * i;
            }
            for (int g = 16; g <= 48; g += 4) v[g + 3] = v[g] + v[g + 1] + v[g + 2];
            return v;
        }

        /// <summary>
        /// 40 гармоник по 12 полей Re/Im (U1..U3, I1..I3) из 7 hex-цифр; первая гармоника -
        /// амплитуды, ток повёрнут на фазовую погрешность канала, остальные нули.
        /// </summary>
        private string Harmonics()
        {
            double phi = AngleDegrees * Math.PI / 180;
            StringBuilder sb = new StringBuilder(3360);
            for (int ch = 0; ch < 6; ch++)
            {
                int k = ch % 3;
                double th = -2 * Math.PI * k / 3;
                double amp = Math.Sqrt(2) * (ch < 3 ? PhaseU(k) : PhaseI(k));
                if (ch >= 3) th -= phi + Math.Atan(PhaseErrorTg[k]);
                sb.Append(HarmonicField(amp * Math.Cos(th))).Append(HarmonicField(amp * Math.Sin(th)));
            }
            // Harmonics 2 to 40 are always sent as zeros, so only the first harmonic carries
            // values and no distortion is ever reported, unlike a device that measures a real
            // signal.
            sb.Append('0', 84 * 39);
            return sb.ToString();
        }

        private static string HarmonicField(double value)
        {
            // драйвер дописывает "0" и делит Int32 на масштаб
            return (((int)Math.Round(value * HarmonicScale / 16)) & 0x0FFFFFFF).ToString("X7");
        }

        private double PhaseU(int k)
        {
            return connectionType == 0 && k > 0 ? 0 : Voltage;
        }

        private double PhaseI(int k)
        {
            return connectionType == 0 && k > 0 ? 0 : Current;
        }

        private int OverloadFlags()
        {
            int flags = 0;
            for (int j = 0; j < 3; j++)
            {
                if (limitI[j] > 0 && PhaseI(j) > CurrentRange[Math.Min(limitI[j], CurrentRange.Length) - 1]) flags |= 1 << (5 - j);
            }
            return flags;
        }

        private void AppendLimit(StringBuilder answer)
        {
            Append(answer, "LIMT", string.Format("{0:X1}{1:X1}{2:X1}{3:X2}", limitI[0] & 0xF, limitI[1] & 0xF, limitI[2] & 0xF, OverloadFlags()));
        }

        private static void ReadLimits(string param, int[] limits)
        {
            for (int j = 0; j < 3; j++) limits[j] = Convert.ToInt32(param.Substring(2 * j, 2), 16);
        }

        private double F0Constant(int index, int limit)
        {
            double value;
            return f0Constants.TryGetValue((index << 8) | limit, out value) ? value : DefaultF0Constant;
        }

        /// <summary>
        /// Частота выхода F0: суммарная мощность выбранной строки (P, Qpv, Qgeom, ...) на постоянную.
        /// </summary>
        private double F0Frequency()
        {
            double[] v = Measure();
            int p = Math.Min(19 + 4 * f0Index, 51);
            return Math.Abs(v[p]) * F0Constant(f0Index, limitI[0]) / 3.6e6;
        }

        private static string CommandId(string id)
        {
            foreach (string known in CommandIds)
            {
                if (id.EndsWith(known, StringComparison.Ordinal)) return known;
            }
            return id;
        }

        private static void Append(StringBuilder sb, string tag, string param)
        {
            sb.Append(tag).Append('[').Append(param).Append(']');
        }

        private static string Hex(double value)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0).ToString("X8");
        }

        private static double FromHex(string hex)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(hex, 16)), 0);
        }

        private void Send(StringBuilder sb)
        {
            if (sb.Length == 0) return;
            byte[] bytes = new byte[sb.Length];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = (byte)sb[i];
            Action<byte[]> handler = Output;
            if (handler != null) handler(bytes);
        }
    }
}
