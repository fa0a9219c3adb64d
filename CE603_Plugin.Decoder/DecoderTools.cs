/*
 * Decodes hex text fields from meter packets into device settings and measurement results, and
 * corrects averaged values using harmonic data. One DecoderTools instance carries state between
 * calls. InitZCoef sets the divisors that InitHarmonic applies to raw harmonic components.
 * InitHarmonic fills CorrectCoef, the uncorrected amplitude and power tables and the angle tables,
 * which the Correct_* and Calculate_* helpers read when InitMeasureParam corrects a value, so
 * corrections use whichever harmonic packet was decoded last. For energy tests, InitPartOfTime
 * adds to EtalonEnergy for a 1-based index, and InitImpulsCount compares that sum with the meter's
 * pulse count and then zeroes it.
 */
using System;
using System.Text;
using System.Collections;
using CE603_Plugin.Defines;

namespace CE603_Plugin.Decoder
{
    /// <summary>
    /// Класс для обработки пакетов, полученных от счетчика СЕ603
    /// </summary>
    public class DecoderTools
    {
        /// <summary>
        /// Six divisors, indexed 0..5. Slots 0..2 are set by the id_ZMU* matches in InitZCoef and
        /// slots 3..5 by the id_ZMI* matches. InitHarmonic divides fields 2k and 2k+1 of each
        /// harmonic by slot k. A slot holding 0, which HexToFloat returns for bad input, makes that
        /// division give an infinite or NaN component.
        /// </summary>
        private double[] scaleCoefZ = new double[6] { 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Per-harmonic amplitude factor, from index 0 for the fundamental up to 39. InitHarmonic
        /// writes it, and the correction helpers and the unbalance calculation in InitMeasureParam
        /// read it. Before the first harmonic packet every entry is 0. The amplitudes and
        /// components it multiplies in this class are also still 0 then, so every term built from
        /// it is 0.
        /// </summary>
        public double[] CorrectCoef = new double[40];
        /// <summary>
        /// Stores one Z scale divisor, chosen by which prefix id occurs in str, tested in the order
        /// id_ZMU1, id_ZMU2, id_ZMU3, id_ZMI1, id_ZMI2, id_ZMI3. Only the first match is written,
        /// and a str that contains none of them changes nothing. The stored value is the float
        /// decoded from param, so a bad param writes 0 into the chosen slot.
        /// </summary>
        public void InitZCoef(string str, string param)
        {
            // Any position above −1 counts, so str only has to contain the id somewhere, not start
            // with it.
            if (str.IndexOf(Prefix.id_ZMU1) > -1)
            {
                scaleCoefZ[0] = HexToFloat(param);
            }
            else
                if (str.IndexOf(Prefix.id_ZMU2) > -1)
                {
                    scaleCoefZ[1] = HexToFloat(param);
                }
                else
                    if (str.IndexOf(Prefix.id_ZMU3) > -1)
                    {
                        scaleCoefZ[2] = HexToFloat(param);
                    }
                    else
                        if (str.IndexOf(Prefix.id_ZMI1) > -1)
                        {
                            scaleCoefZ[3] = HexToFloat(param);
                        }
                        else
                            if (str.IndexOf(Prefix.id_ZMI2) > -1)
                            {
                                scaleCoefZ[4] = HexToFloat(param);
                            }
                            else
                                if (str.IndexOf(Prefix.id_ZMI3) > -1)
                                {
                                    scaleCoefZ[5] = HexToFloat(param);
                                }

        }
        /// <summary>
        /// Средние значения мгновенных параметров
        /// </summary>
        private double[] deviceMeasureMainParam_RectWindow = new double[52];
        /// <summary>
        /// Амплитуды гармоник без коррекции
        /// </summary>
        public double[,] deviceMeasureHarmonicAmplitudeValue_NotCorrected = new double[6, 40];

        /// <summary>
        /// Активная мощность гармоник без коррекции
        /// </summary>
        private double[,] deviceMeasureHarmonicPowerP_NotCorrected = new double[3, 40];

        /// <summary>
        /// Комплексная составляющая 
        /// </summary>
        private double[,] harmonicComplexComponentValue = new double[24, 40];

        /// <summary>
        /// Угловая коррекция для U1-I1
        /// </summary>
        private double[] CorrectAngle_UI1 = new double[40];

        /// <summary>
        /// Угловая коррекция для U2-I2
        /// </summary>
        private double[] CorrectAngle_UI2 = new double[40];

        /// <summary>
        /// Угловая коррекция для U3-I3
        /// </summary>
        private double[] CorrectAngle_UI3 = new double[40];
        /// <summary>
        /// Тип измеряемой энергии (тарифная, накопленная, значение)
        /// </summary>
        private int[,] EnergyTypes = new int[35, 5];
        /// <summary>
        /// Тарифная энергия
        /// </summary>
        public double[,] EnergyArray = new double[8, 4];
        /// <summary>
        /// Эталонная энергия
        /// </summary>
        public double[] EtalonEnergy = new double[4] { 0, 0, 0, 0 };

        public DecoderTools()
        {
            // Setting each slot to 1 leaves raw harmonic components unscaled until InitZCoef
            // replaces that slot with a decoded divisor.
            for (int i = 0; i < 6; i++)
            {
                scaleCoefZ[i] = 1;
            }

            // Builds the energy code table by writing the codes 16 to 51 four per row into columns
            // 0..3, so row r holds 16+4r to 19+4r. The 36 codes fill rows 0..8; for example, row 1
            // is 20, 21, 22, 23, 23. Rows 9..34 stay 0. InitPartOfTime reads rows 0..7 at column
            // activePhaseIndex and uses each entry as an index into the main measurement array.
            int phaseColumn = 0;
            int typeRow = 0;
            for (int i = 16; i <= 51; i++)
            {
                EnergyTypes[typeRow, phaseColumn] = i;
                phaseColumn++;
                if (phaseColumn > 3)
                {
                    // Column 4 repeats column 3, so activePhaseIndex 4 reads the same code as 3
                    // (19 in row 0). It differs only by the extra skip rule InitPartOfTime applies
                    // for column 4.
                    EnergyTypes[typeRow, 4] = EnergyTypes[typeRow, 3];
                    phaseColumn = 0;
                    typeRow++;
                }
            }
        }

        /// <summary>
        /// Reinterprets up to eight hex digits as the bit pattern of an IEEE single: "3F800000"
        /// gives 1.0 and "C0000000" gives −2.0. The result is widened to double, so 0.1f comes back
        /// as about 0.100000001. Any input UInt32.Parse rejects yields 0, including null, empty
        /// text, a 0x prefix or a value above FFFFFFFF. Infinity and NaN bit patterns come through
        /// unchanged.
        /// </summary>
        public double HexToFloat(string Value)
        {
            float res;
            try
            {
                UInt32 floatBits = UInt32.Parse(Value, System.Globalization.NumberStyles.AllowHexSpecifier);
                // GetBytes and ToSingle both use the machine's byte order, so the parsed bits
                // reach the float unchanged on either endianness.
                byte[] floatBytes = (BitConverter.GetBytes(floatBits));
                res = BitConverter.ToSingle(floatBytes, 0);
            }
            catch
            {
                // Catching every exception means callers such as InitVersion and InitDescriptor
                // never see a parse error from this method. They get 0, which they cannot tell
                // apart from a real zero.
                res = 0;
            }
            return res;
        }

     
        /// <summary>
        /// Функция для работы с пакетом "INIT"
        /// </summary>
        /// <param name="param"></param>
        /// <param name="ep"></param>
        /// <returns></returns>
        public int InitEvent(string param, ref ExchangeParams ep)
        {
            // An unparsable parameter leaves eventCode at −1, which is returned and matches no case.
            // Code 0 stops waiting for an answer and stops the repeat.
            int eventCode = -1;
            try
            {
                // Convert.ToInt32 with base 16 accepts an optional 0x prefix and reads eight-digit
                // values with the top bit set as negative. So "FFFFFFFF" returns −1, the same as a
                // parse failure. A null param returns 0 and so clears both flags below.
                eventCode = Convert.ToInt32(param, 16);
            }
            catch
            {
            }

            switch (eventCode)
            {
                case 0:
                    ep.IsWaitAnswer = false;
                    ep.IsRepeatCommand = false;
                    break;
                // Code 1 is recognised but changes nothing. It and every other code still reach
                // the caller through the return value.
                case 1:
                    break;
            }
            return eventCode;
        }
        /// <summary>
        /// Функция для обработки информации о коэффициенте безопасности 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        public void InitLimit(string param, ref DeviceParams dp)
        {
            // Reads three one-digit phase limits from characters 0..2 and a flags byte from
            // characters 3..4, so param needs at least five characters or Substring throws. For
            // "45A18" the limits are 4, 5 and 10, and the flags are 0x18. Bits 5, 4 and 3 of 0x18
            // give no overflow for phase 1 and overflow for phases 2 and 3.
            string flags = param.Substring(3, 2);
            int overflowFlags = Convert.ToInt32(flags, 16);

            for (int j = 0; j < 3; j++)
            {
                // Concatenating the char with "" turns it into a one-character string, so each
                // limit is a single hex digit from 0 to 15.
                dp.Limit[j] = Convert.ToInt32(param[j] + "", 16);
                // The mask 1 << (5 − j) is 0x20, 0x10 and 0x08 for j = 0, 1, 2. Comparing the
                // masked value with the mask tests just that one bit.
                dp.IsOverflow[j] = ((overflowFlags & (1 << (5 - j))) == (1 << (5 - j)));
            }
        }

        public void InitLimit_I(string param, ref DeviceParams dp)
        {
            // Each phase limit here is a two-digit hex byte at characters 0..1, 2..3 and 4..5,
            // with the flags at 6..7, so param needs eight characters. "0A140220" gives limits 10,
            // 20 and 2 and flags 0x20, marking only phase 1. This writes the same Limit and
            // IsOverflow arrays as InitLimit, so whichever ran last holds.
            string flags = param.Substring(6, 2);
            // As in InitLimit, the flag pair is a hex byte, and bits 5..3 mark overflow of phases
            // 1..3.
            int overflowFlags = Convert.ToInt32(flags, 16);

            for (int j = 0; j < 3; j++)
            {
                dp.Limit[j] = Convert.ToInt32(param.Substring(2 * j, 2), 16);
                dp.IsOverflow[j] = ((overflowFlags & (1 << (5 - j))) == (1 << (5 - j)));
            }
        }

        public void InitLimit_U(string param, ref DeviceParams dp)
        {
            // Reads three two-digit hex voltage limits from characters 0..5 into Limit_U and
            // leaves the overflow flags as they were; "1E0A05" gives 30, 10 and 5. Shorter input
            // makes Substring throw.
            for (int j = 0; j < 3; j++)
            {
                dp.Limit_U[j] = Convert.ToInt32(param.Substring(2 * j, 2), 16);
            }
        }
        /// <summary>
        /// Функция для считывания дескриптора пакета "INI_COMP" , а именно значений количества ограничений по току "countLimitI", "countLimitU", "countLimitIt", "countLimitUt"
        /// </summary>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        public void InitDescriptorHead(string param, ref DeviceParams dp)
        {
            // The four counts are consecutive hex bytes, so param needs eight characters and each
            // count ranges from 0 to 255.
            dp.countLimitI = Convert.ToInt32(param.Substring(0, 2), 16);     // колличество ограничений по току
            dp.countLimitIt = Convert.ToInt32(param.Substring(2, 2), 16);    // колличество граничных значений по току
            dp.countLimitU = Convert.ToInt32(param.Substring(4, 2), 16);     // колличество ограничений по напряжению
            dp.countLimitUt = Convert.ToInt32(param.Substring(6, 2), 16);    // колличество граничных значений по напряжению

            // New empty lists replace any from an earlier descriptor set. InitDescriptor appends
            // to these lists and compares their length with countLimitI, so this head must be
            // decoded before the descriptors that follow it.
            dp.limitIndexI = new ArrayList();
            dp.limitValueI = new ArrayList();
            dp.limitIndexU = new ArrayList();
            dp.limitValueU = new ArrayList();
        }

        /// <summary>
        /// Функция для обработки пакета "INI_ALL"
        /// </summary>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        public void InitDescriptor(string param, ref DeviceParams dp)
        {
            // A descriptor entry is twelve hex characters: a one-byte index, an eight-digit float
            // threshold and two one-digit flags. Shorter text makes Substring throw, and a bad
            // threshold becomes 0 through HexToFloat. Example: "03" + "42C80000" + "0" + "1" is a
            // current entry with index 3 and threshold 100.0.
            int index = Convert.ToInt32(param.Substring(0, 2), 16); // тип защиты (индекс в описателе)
            double limit = HexToFloat(param.Substring(2, 8)); // Пороговое значение
            int TI_UI = Convert.ToInt32(param.Substring(10, 1), 16); // 1 (True) - напряжение , 0 (False) - ток
            int TI_UI_time = Convert.ToInt32(param.Substring(11, 1), 16); // 1 (True) - Временное , 0 (False) - постоянное ограничение
            // Only the digit 0 selects the current lists; any other digit from 1 to F files the
            // entry under voltage.
            if (TI_UI == 0)
            {
                dp.limitIndexI.Add(index);
                dp.limitValueI.Add(limit);
                // When the current list reaches exactly countLimitI entries, the index of that
                // entry becomes deviceModification. With countLimitI 3, a third current entry with
                // index 0x07 sets it to 7. With countLimitI 0 the lists are never empty after Add,
                // so the equality is never met. Entries beyond the count do not change
                // deviceModification again.
                if (dp.limitIndexI.Count == dp.countLimitI)
                {
                    dp.deviceModification = (byte)index;
                }
            }
            else
            {
                dp.limitIndexU.Add(index);
                dp.limitValueU.Add(limit);
            }
        }

        /// <summary>
        /// Функция для обработки пакета "VERSION"
        /// </summary>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        public void InitVersion(string index, string param, ref DeviceParams dp)
        {
            // The index argument plays no part in the result. The version is the float whose bits
            // are given in param; "40000000" reads as 2.0.
            dp.firmwareVersion = HexToFloat(param);
        }

        /// <summary>
        /// Returns the float decoded from param for the caller to store. The index does not change
        /// the result, and bad hex returns 0.
        /// </summary>
        public double InitCalib(int index, string param)
        {
            return HexToFloat(param);
        }
        /// <summary>
        /// Функция для обработки пакета "TEST_PART_OF_TIME"
        /// </summary>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <param name="dwm"></param>
        /// <param name="dp"></param>
        public void InitPartOfTime(byte index, string param, DeviceWorkMode dwm, ref DeviceParams dp, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // partTime is recorded for every mode. The index is 1-based, so position index − 1 of
            // mistakeParam and of the energy arrays is used, and an index of 0 gives position −1
            // and throws.
            double partTime = HexToFloat(param);

            // Расчёт эталонной энергии
            dp.mistakeParam[index - 1].PartOfTime = partTime;

            if (dwm == DeviceWorkMode.mode_MeasureMistake) // Режим электрической энергии
            {
                // The reference energy rate is |active| / (3600 · calibrateFreq · windowInSecond /
                // 3), scaled by the time fraction. Active 300, calibrateFreq 50 and windowInSecond
                // 1 give a divisor of 60000 and a rate of 0.005. With a PartOfTime of 2000, that
                // adds 10.
                int coef = 3;
                // MeasurePower is cast to an int index into the main measurement array, so its
                // enum values must line up with that array's positions.
                double active = dmr.daDeviceMeasureMainParam[(int)dp.mistakeParam[index - 1].MeasurePower];
                double energyRate = Math.Abs((active) / (3600 * dp.calibrateFreq * dp.windowInSecond / coef));
                // The sum grows packet by packet until InitImpulsCount compares it with the pulse
                // count and resets it.
                EtalonEnergy[index - 1] += (energyRate * dp.mistakeParam[index - 1].PartOfTime);
            }
            else if (dwm == DeviceWorkMode.mode_MeasureEnergy) // Режим метрологии
            {
                // With coef 1 the divisor is 3600 · windowInSecond · calibrateFreq. That is three
                // times the divisor used for mode_MeasureMistake with the same settings.
                int coef = 1;
                // Rows 0..7 of EnergyTypes at column activePhaseIndex give the main-array codes 16
                // to 47. Each code feeds its own row of EnergyArray, in the column for this index.
                // activePhaseIndex must be 0..4 and index 1..4 to stay inside the arrays.
                for (int i = 0; i < 8; i++)
                {
                    // For conType_3p4w the codes 20..23 and 32..35 are skipped. In the table built
                    // by the constructor these are exactly rows 1 and 4, so those EnergyArray rows
                    // keep their previous sums.
                    if (((dp.connectionType == CE60x.Defines.ConnectionType.conType_3p4w) && ((EnergyTypes[i, dp.activePhaseIndex] == 32) || (EnergyTypes[i, dp.activePhaseIndex] == 33) || (EnergyTypes[i, dp.activePhaseIndex] == 34) || (EnergyTypes[i, dp.activePhaseIndex] == 35) || (EnergyTypes[i, dp.activePhaseIndex] == 20) || (EnergyTypes[i, dp.activePhaseIndex] == 21) || (EnergyTypes[i, dp.activePhaseIndex] == 22) || (EnergyTypes[i, dp.activePhaseIndex] == 23)))) continue;
                    // With activePhaseIndex 4 the codes 32..35 are skipped. In the table this is
                    // row 4, where column 4 holds 35.
                    if (((dp.activePhaseIndex == 4) && ((EnergyTypes[i, dp.activePhaseIndex] == 32) || (EnergyTypes[i, dp.activePhaseIndex] == 33) || (EnergyTypes[i, dp.activePhaseIndex] == 34) || (EnergyTypes[i, dp.activePhaseIndex] == 35)))) continue;
                    // The absolute value makes negative readings add positive energy, so the sums
                    // grow with each packet. This class never zeroes EnergyArray.
                    double energyRate = Math.Abs((dmr.daDeviceMeasureMainParam[EnergyTypes[i, dp.activePhaseIndex]]) / (3600 * dp.windowInSecond * dp.calibrateFreq / coef));
                    EnergyArray[i, index - 1] += energyRate * dp.mistakeParam[index - 1].PartOfTime;
                }
                // Arrays are reference types, so dp.energyArray now refers to the same array as
                // EnergyArray and sees every later addition.
                dp.energyArray = EnergyArray;
            }
            else if (dwm == DeviceWorkMode.mode_DosingEnergy) // Режим дозированной энергии
            {
                // Unlike the other modes, dosing stores the latest partTime as it is rather than
                // adding to it. dosingE holds the magnitude of the main-array entry selected by
                // dosingEnergyMeasureComponent. Any other mode only records PartOfTime.
                dp.dosingEnergyValue = partTime;
                dp.dosingE = Math.Abs(dmr.daDeviceMeasureMainParam[(int)dp.dosingEnergyMeasureComponent]);
            }
        }

        /// <summary>
        /// Функция для обработки пакета "TEST_TIME_COUNT"
        /// </summary>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        public bool InitErrorTimeCount(byte index, string param, ref DeviceParams dp)
        {
            // Text that Convert cannot read throws out of this method instead of returning false,
            // so whenever the method returns, it returns true. Null text stores a count of 0.
            bool res = false;
            int count = Convert.ToInt32(param, 16);
            // EndTimeCount and IsErrorTimeExist go to position index − 1, as in InitPartOfTime.
            dp.mistakeParam[index - 1].EndTimeCount = count;
            dp.mistakeParam[index - 1].IsErrorTimeExist = true;
            res = true;

            return res;
        }
        /// <summary>
        /// Функция для обработки пакета "TEST_ERROR"
        /// </summary>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        public bool InitImpulsCount(byte index, string param, ref DeviceParams dp)
        {
            // Unlike InitErrorTimeCount, a parse failure returns false here. It returns before the
            // reset at the end, so EtalonEnergy for this index keeps its sum and the next packet
            // adds to it.
            bool res = false;
            int count;
            try
            {
                count = Convert.ToInt32(param, 16);
            }
            catch (Exception)
            {
                return false;
            }
            dp.mistakeParam[index - 1].ImpulsCount = count;

            // The error is computed only when both the reference energy and MetterReduct are
            // nonzero. Otherwise the result is false and no mistake fields change, but the
            // reference sum is still zeroed below.
            if (EtalonEnergy[index - 1] != 0 && dp.mistakeParam[index - 1].MetterReduct != 0)
            {
                if (dp.mistakeParam[index - 1].ImpulsCount != 0)
                {
                    // The cast to double makes this a floating division even if MetterReduct is an
                    // integer. 500 pulses with MetterReduct 1000 give 0.5 × 1000 = 500. With a
                    // reference of 490, the error on the next line is 100 × 10 / 490 ≈ 2.0408.
                    double EnergyInMetter = ((double)dp.mistakeParam[index - 1].ImpulsCount / dp.mistakeParam[index - 1].MetterReduct) * 1000;
                    double mistake = 100 * (EnergyInMetter - EtalonEnergy[index - 1]) / EtalonEnergy[index - 1]; // перевод в проценты и расчитывание погрешноти
                    dp.mistakeParam[index - 1].MetterMistake = mistake;
                    // Decimal places shrink as the error grows: three places below 10 in size, two
                    // below 100, otherwise one. So 2.0408 prints as 2.041 and −150.46 as −150.5,
                    // with the current culture's decimal separator.
                    byte i = 1;
                    if (Math.Abs(mistake) < 10)
                        i = 3;
                    else if (Math.Abs(mistake) < 100)
                        i = 2;
                    dp.mistakeParam[index - 1].MistakeString = mistake.ToString("F" + i.ToString());
                    dp.mistakeParam[index - 1].IsMistakeExist = true;
                    res = true;
                }
                else
                {
                    // Zero pulses against a nonzero reference still counts as a result: the error
                    // is 0, the text is a fixed message rather than a number, and true is
                    // returned.
                    dp.mistakeParam[index - 1].MetterMistake = 0;
                    dp.mistakeParam[index - 1].MistakeString = "Нет имп.";
                    dp.mistakeParam[index - 1].IsMistakeExist = true;
                    res = true;
                }
            }

            // Reached on every successful parse, so each measurement window starts its reference
            // sum from zero.
            EtalonEnergy[index - 1] = 0;

            return res;
        }

        /// <summary>
        /// Функция для обработки комплексных составляющих гармоник
        /// </summary>
        /// <param name="param"></param>
        /// <param name="dp"></param>
        /// <param name="dmr"></param>
        public void InitHarmonic(string param, ref DeviceParams dp, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // The expected length is 40 harmonics × 12 fields × 7 hex characters = 3360. Any other
            // length leaves every table in this class and in dmr untouched.
            if (param.Length == 3360)
            {
                double measuredFreq = 0;
                double freq;

                // The frequency comes from dmr, so the value left by the previous
                // averaged-parameter packet drives this packet's correction coefficients.
                measuredFreq = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_Frq];
                freq = dp.calibrateFreq;
                double phaseStep;
                // phaseStep is a per-harmonic phase step derived from main parameter 0 and the
                // calibration frequency. It feeds CorrectCoef below. If either the frequency or
                // parameter 0 is zero, the result is infinite or zero.
                phaseStep = Math.PI * measuredFreq / (freq * Math.Pow(10, 6) * 32.768 * 9.0 / 2.0 / 210.0);
                // For each phase, the fundamental (index 0) is shifted by the arctangent of
                // calibrateTgU1I1, and harmonics 1..39 by the arctangent of calibrateTgUnIn. Both
                // are recomputed from dp on every packet, so a calibration change applies from the
                // next harmonic packet.
                CorrectAngle_UI1[0] = Math.Atan(dp.calibrateTgU1I1[0]);
                CorrectAngle_UI2[0] = Math.Atan(dp.calibrateTgU1I1[1]);
                CorrectAngle_UI3[0] = Math.Atan(dp.calibrateTgU1I1[2]);
                double correctAngleUnIn1 = Math.Atan(dp.calibrateTgUnIn[0]);
                double correctAngleUnIn2 = Math.Atan(dp.calibrateTgUnIn[1]);
                double correctAngleUnIn3 = Math.Atan(dp.calibrateTgUnIn[2]);
                for (int i = 1; i < 40; i++)
                {
                    CorrectAngle_UI1[i] = correctAngleUnIn1;
                    CorrectAngle_UI2[i] = correctAngleUnIn2;
                    CorrectAngle_UI3[i] = correctAngleUnIn3;
                }

                // These totals are zeroed first because the harmonic loop below adds each
                // harmonic's Q to them.
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM1] = 0;
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM2] = 0;
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM3] = 0;
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARME] = 0;

                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    for (int fieldIndex = 0; fieldIndex < 12; fieldIndex++)
                    {
                        // Field f of harmonic h starts at 84h + 7f; for example, h = 1, f = 2
                        // starts at 98. Appending "0" puts the 28-bit field at the top of a 32-bit
                        // value, so its top bit becomes the sign. "0000001" reads as 16 and
                        // "FFFFFFF" as −16, each carrying that factor of 16.
                        string hexValue = param.Substring(7 * fieldIndex + 84 * harmonicIndex, 7) + "0";
                        int rawValue = (Convert.ToInt32(hexValue, 16));
                        // Fields come in Re/Im pairs, so fieldIndex >> 1 selects the channel 0..5
                        // whose Z scale divides both parts of that pair.
                        int channelIndex = (fieldIndex >> 1);
                        harmonicComplexComponentValue[fieldIndex, harmonicIndex] = (double)rawValue / scaleCoefZ[channelIndex];
                    }
                    // Rows 12..23 hold Re/Im pairs of differences between channels 0..2 (rows
                    // 0..5): 12/13 = ch1 − ch0, 14/15 = ch2 − ch1, 16/17 = ch0 − ch2. Rows 18..23
                    // hold the same three pairs negated: ch0 − ch1, ch1 − ch2, ch2 − ch0.
                    // InitMeasureParam later reads rows 18..23 of the fundamental for its
                    // unbalance figures.
                    harmonicComplexComponentValue[12, harmonicIndex] = harmonicComplexComponentValue[2, harmonicIndex] - harmonicComplexComponentValue[0, harmonicIndex];
                    harmonicComplexComponentValue[13, harmonicIndex] = (harmonicComplexComponentValue[3, harmonicIndex] - harmonicComplexComponentValue[1, harmonicIndex]);
                    harmonicComplexComponentValue[14, harmonicIndex] = (harmonicComplexComponentValue[4, harmonicIndex] - harmonicComplexComponentValue[2, harmonicIndex]);
                    harmonicComplexComponentValue[15, harmonicIndex] = (harmonicComplexComponentValue[5, harmonicIndex] - harmonicComplexComponentValue[3, harmonicIndex]);
                    harmonicComplexComponentValue[16, harmonicIndex] = harmonicComplexComponentValue[0, harmonicIndex] - harmonicComplexComponentValue[4, harmonicIndex];
                    harmonicComplexComponentValue[17, harmonicIndex] = (harmonicComplexComponentValue[1, harmonicIndex] - harmonicComplexComponentValue[5, harmonicIndex]);
                    harmonicComplexComponentValue[18, harmonicIndex] = (harmonicComplexComponentValue[0, harmonicIndex] - harmonicComplexComponentValue[2, harmonicIndex]);
                    harmonicComplexComponentValue[19, harmonicIndex] = (harmonicComplexComponentValue[1, harmonicIndex] - harmonicComplexComponentValue[3, harmonicIndex]);
                    harmonicComplexComponentValue[20, harmonicIndex] = (harmonicComplexComponentValue[2, harmonicIndex] - harmonicComplexComponentValue[4, harmonicIndex]);
                    harmonicComplexComponentValue[21, harmonicIndex] = (harmonicComplexComponentValue[3, harmonicIndex] - harmonicComplexComponentValue[5, harmonicIndex]);
                    harmonicComplexComponentValue[22, harmonicIndex] = (harmonicComplexComponentValue[4, harmonicIndex] - harmonicComplexComponentValue[0, harmonicIndex]);
                    harmonicComplexComponentValue[23, harmonicIndex] = (harmonicComplexComponentValue[5, harmonicIndex] - harmonicComplexComponentValue[1, harmonicIndex]);

                    if (phaseStep == 0)
                        CorrectCoef[harmonicIndex] = 1;
                    else
                    {
                        // Correction is |64·sin(k·phaseStep) / sin(64·k·phaseStep)|^5, with k = harmonic
                        // number (harmonicIndex+1). When phaseStep is 0 the coefficient is set to 1 directly,
                        // because the formula would give 0/0.
                        CorrectCoef[harmonicIndex] = Math.Pow(Math.Abs(64 * Math.Sin(phaseStep * (harmonicIndex + 1)) / (Math.Sin(64 * phaseStep * (harmonicIndex + 1)))), 5);
                    }

                    // The amplitude is the modulus of each channel's Re/Im pair; Re 3 and Im 4
                    // give 5. The bare value is kept for the correction helpers. dmr gets it
                    // multiplied by CorrectCoef, which is 5.1 for a coefficient of 1.02.
                    for (int channelIndex = 0; channelIndex < 6; channelIndex++)
                    {
                        double DAC_Re = harmonicComplexComponentValue[2 * channelIndex, harmonicIndex];
                        double DAC_Im = harmonicComplexComponentValue[2 * channelIndex + 1, harmonicIndex];
                        double AmplitudeValue = Math.Sqrt(Math.Pow(DAC_Re, 2) + Math.Pow(DAC_Im, 2));
                        deviceMeasureHarmonicAmplitudeValue_NotCorrected[channelIndex, harmonicIndex] = AmplitudeValue;
                        dmr.daaDeviceMeasureHarmonicAmplitudeValue[channelIndex, harmonicIndex] = CorrectCoef[harmonicIndex] * AmplitudeValue;
                    }

                    for (int vectorIndex = 0; vectorIndex < 12; vectorIndex++)
                    {
                        double DAC_Re = harmonicComplexComponentValue[2 * vectorIndex, harmonicIndex];
                        double DAC_Im = harmonicComplexComponentValue[2 * vectorIndex + 1, harmonicIndex];
                        // The loop runs over 12 vector-angle components but reads rows 2·vectorIndex
                        // and 2·vectorIndex+1, so it needs rows up to 23. These are the difference
                        // rows filled just above, so the fill must come before this loop.
                        double VectorAngle = CalcVectorAngle((CE60x.Defines.DeviceVectorAngleComponent)vectorIndex, DAC_Re, DAC_Im, harmonicIndex);
                        // Casting vectorIndex to DeviceVectorAngleComponent means the enum's order
                        // must match the row pairs. CalcVectorAngle adds the current-angle shift
                        // only for the members vector_I1, vector_I2 and vector_I3.
                        dmr.daaDeviceMeasureHarmonicVectorAngleValue[vectorIndex, harmonicIndex] = VectorAngle;
                    }

                    // Each pair angle is the first vector angle minus the second, raised by 2π
                    // when negative. So the loop above must fill every vector angle of this
                    // harmonic before this block runs.
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U1_U2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U1, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U2_U3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U2, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U3_U1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U3, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_I1_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_I2_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_I3_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U1_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U1, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U1_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U1, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U1_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U1, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U2_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U2, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U2_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U2, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U2_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U2, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U3_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U3, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U3_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U3, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U3_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U3, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U12_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U12, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U12_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U12, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U12_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U12, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U23_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U23, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U23_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U23, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U23_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U23, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U31_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U31, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U31_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U31, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U31_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U31, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U12_U23, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U12, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U23, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U23_U31, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U23, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U31, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U31_U12, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U31, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U12, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U21_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U21, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U21_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U21, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U21_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U21, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U32_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U32, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U32_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U32, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U32_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U32, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U13_I1, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U13, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I1, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U13_I2, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U13, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I2, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U13_I3, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U13, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_I3, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U13_U32, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U13, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U32, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U32_U21, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U32, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U21, harmonicIndex]);
                    dmr.daaDeviceMeasureHarmonicAngleValue[(int)CE60x.Defines.DeviceAngleComponent.angle_U21_U13, harmonicIndex] = CalcAngle(dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U21, harmonicIndex], dmr.daaDeviceMeasureHarmonicVectorAngleValue[(int)CE60x.Defines.DeviceVectorAngleComponent.vector_U13, harmonicIndex]);

                    // Amplitude row indices are taken from these enum values. Voltage rows are
                    // 0..2 and current rows are 3..5.
                    CE60x.Defines.DeviceMeasureChannel[] U_CHAN = new CE60x.Defines.DeviceMeasureChannel[3] { CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_U3 };
                    CE60x.Defines.DeviceMeasureChannel[] I_CHAN = new CE60x.Defines.DeviceMeasureChannel[3] { CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceMeasureChannel.channel_I3 };
                    CE60x.Defines.DeviceAngleComponent[] ANG_CHAN = new CE60x.Defines.DeviceAngleComponent[3] { CE60x.Defines.DeviceAngleComponent.angle_U1_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I2, CE60x.Defines.DeviceAngleComponent.angle_U3_I3 };
                    double[] harmonicQ = new double[3];
                    for (int phaseIndex = 0; phaseIndex < 3; phaseIndex++)
                    {
                        double amplitudeProduct = dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)U_CHAN[phaseIndex], harmonicIndex] * dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)I_CHAN[phaseIndex], harmonicIndex];
                        double amplitudeProductNotCorrected = deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)U_CHAN[phaseIndex], harmonicIndex] * deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)I_CHAN[phaseIndex], harmonicIndex];
                        double sin = Math.Sin(dmr.daaDeviceMeasureHarmonicAngleValue[(int)ANG_CHAN[phaseIndex], harmonicIndex]);
                        double cos = Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)ANG_CHAN[phaseIndex], harmonicIndex]);
                        dmr.daaDeviceMeasureHarmonicPowerP[phaseIndex, harmonicIndex] = amplitudeProduct * cos / 2;
                        // The uncorrected P uses the same angle with the bare amplitudes, so
                        // Correct_P can swap one harmonic sum for the other.
                        deviceMeasureHarmonicPowerP_NotCorrected[phaseIndex, harmonicIndex] = amplitudeProductNotCorrected * cos / 2;
                        dmr.daaDeviceMeasureHarmonicPowerQ[phaseIndex, harmonicIndex] = amplitudeProduct * sin / 2;
                        harmonicQ[phaseIndex] = dmr.daaDeviceMeasureHarmonicPowerQ[phaseIndex, harmonicIndex];
                    }
                    // Every harmonic's Q, the fundamental included, is added to the per-phase
                    // totals, and meas_QHARME collects all three phases.
                    dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM1] += harmonicQ[0];
                    dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM2] += harmonicQ[1];
                    dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARM3] += harmonicQ[2];
                    dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARME] += (harmonicQ[0] + harmonicQ[1] + harmonicQ[2]);
                }
            }
        }
        /// <summary>
        /// Функция расчёта векторного угла
        /// </summary>
        /// <param name="dvac"></param>
        /// <param name="hRe"></param>
        /// <param name="hIm"></param>
        /// <param name="harmonicIndex"></param>
        /// <returns></returns>
        private double CalcVectorAngle(CE60x.Defines.DeviceVectorAngleComponent dvac, double hRe, double hIm, int harmonicIndex)
        {
            // When Re is 0 the angle is π/2, or −π/2 for a negative Im, which the end of this
            // method maps to 3π/2.
            double tmpAngle = 0;
            if (hRe == 0)
            {
                tmpAngle = hIm < 0 ? -Math.PI / 2 : Math.PI / 2;
            }
            else
            {
                // Math.Atan returns values between −π/2 and π/2, so adding π for a negative Re
                // moves the angle into the left half-plane. Re −1, Im 1 gives −π/4 + π = 3π/4; Re
                // −1, Im −1 gives π/4 + π = 5π/4.
                tmpAngle = Math.Atan(hIm / hRe);
            }

            if (hRe < 0)
            {
                tmpAngle += Math.PI;
            }

            // Only current vectors are shifted, by the harmonic number times the stored angle. At
            // index 2 (the third harmonic), a stored 0.01 rad adds 0.03 rad. Voltage and
            // difference vectors keep their raw angle.
            if (dvac == CE60x.Defines.DeviceVectorAngleComponent.vector_I1)
                tmpAngle += (harmonicIndex + 1) * CorrectAngle_UI1[harmonicIndex];
            else if (dvac == CE60x.Defines.DeviceVectorAngleComponent.vector_I2)
                tmpAngle += (harmonicIndex + 1) * CorrectAngle_UI2[harmonicIndex];
            else if (dvac == CE60x.Defines.DeviceVectorAngleComponent.vector_I3)
                tmpAngle += (harmonicIndex + 1) * CorrectAngle_UI3[harmonicIndex];
            // A negative angle gets 2π added once; Re 1, Im −1 gives −π/4, which becomes 7π/4.
            if (tmpAngle < 0)
            {
                tmpAngle += 2 * Math.PI;
            }
            return tmpAngle;
        }
        /// <summary>
        /// Угол между векторами
        /// </summary>
        /// <param name="vector1"></param>
        /// <param name="vector2"></param>
        /// <returns></returns>
        private double CalcAngle(double vector1, double vector2)
        {
            // Returns vector1 − vector2, with 2π added once when the difference is negative. π/6
            // and 11π/6 give −5π/3 + 2π = π/3.
            double tmpAngle = 0;

            tmpAngle = vector1 - vector2;

            if (tmpAngle < 0)
            {
                tmpAngle += 2 * Math.PI;
            }
            return tmpAngle;
        }
        /// <summary>
        /// Функция для обработки средних значений интегральных параметров
        /// </summary>
        /// <param name="dmp"></param>
        /// <param name="param"></param>
        /// <param name="conType"></param>
        /// <param name="dmr"></param>
        public void InitMeasureParam(ref CorrectionParam corParam, CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, string param, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // The value is stored in dmr whether or not it was corrected. Corrections run only
            // when correct_AllParam and the flag for the value's group are both set. meas_QNT2 and
            // any parameter not listed below keep the decoded value.
            double value = HexToFloat(param); //исходное значение
            if (corParam.correct_AllParam)
            {
                // Each Correct_* helper reads the harmonic tables from the last InitHarmonic call,
                // so the correction reflects whichever harmonic packet was decoded most recently.
                switch (dmp)
                {
                    case CE60x.Defines.DeviceMeasureParam.meas_U1:
                    case CE60x.Defines.DeviceMeasureParam.meas_U2:
                    case CE60x.Defines.DeviceMeasureParam.meas_U3:
                    case CE60x.Defines.DeviceMeasureParam.meas_I1:
                    case CE60x.Defines.DeviceMeasureParam.meas_I2:
                    case CE60x.Defines.DeviceMeasureParam.meas_I3:
                        if (corParam.correct_UrmsIrms)
                            value = Correct_U_I(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_UL1:
                    case CE60x.Defines.DeviceMeasureParam.meas_UL2:
                    case CE60x.Defines.DeviceMeasureParam.meas_UL3:
                        if (corParam.correct_Ul)
                            value = Correct_UL(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_UM1:
                    case CE60x.Defines.DeviceMeasureParam.meas_UM2:
                    case CE60x.Defines.DeviceMeasureParam.meas_UM3:
                    case CE60x.Defines.DeviceMeasureParam.meas_IM1:
                    case CE60x.Defines.DeviceMeasureParam.meas_IM2:
                    case CE60x.Defines.DeviceMeasureParam.meas_IM3:
                        if (corParam.correct_UmIm)
                            value = Correct_UIM(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_P1:
                    case CE60x.Defines.DeviceMeasureParam.meas_P2:
                    case CE60x.Defines.DeviceMeasureParam.meas_P3:
                        if (corParam.correct_P)
                            value = Correct_P(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV1:
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV2:
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV3:
                        if (corParam.correct_Qpv)
                            value = Correct_QPV(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QD1:
                    case CE60x.Defines.DeviceMeasureParam.meas_QD2:
                    case CE60x.Defines.DeviceMeasureParam.meas_QD3:
                        if (corParam.correct_Qd)
                            value = Correct_QD(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT1:
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT2:
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT3:
                        if (corParam.correct_Qdint)
                            value = Correct_QDINT(conType, dmp, value, ref dmr);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QNT1:
                    case CE60x.Defines.DeviceMeasureParam.meas_QNT3:
                        if (corParam.correct_Qnt)
                            value = Correct_QNT(conType, dmp, value, ref dmr);
                        break;
                }
            }

            dmr.daDeviceMeasureMainParam[(int)dmp] = value;
            // meas_SE is taken as the last parameter in the packet, so totals and derived values
            // are computed only after all phase values have arrived.
            if (dmp == CE60x.Defines.DeviceMeasureParam.meas_SE) /// Значит следующим пакетом пришли остальные средние значения
            {
                // Totals for P and the reactive variants are plain sums of the three phase
                // entries, taken once all of them are present. meas_QNT2 enters the QNT total as
                // decoded, since no correction exists for it.
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_PE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_P1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_P2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_P3];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPVE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPV1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPV2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPV3];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QD1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QD2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QD3];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDINTE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDINT1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDINT2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDINT3];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QNTE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QNT1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QNT2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QNT3];

                // Each phase's S is its U times its I. The sum of the three replaces the meas_SE
                // value just stored from the packet.
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S1] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_U1] * dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_I1];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S2] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_U2] * dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_I2];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S3] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_U3] * dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_I3];
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_SE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_S3];
                // For each phase i, entry i + 24 becomes √(entry(i+48)² − entry(i+16)²), or 0 when
                // that difference is not positive, and then takes the sign of entry i + 28.
                // Entries of 500 and 300 give 400, which becomes −400 if entry i + 28 is negative.
                // These positions are fixed numbers rather than enum members, so they depend on
                // the enum layout.
                for (int i = 0; i < 3; i++)
                {
                    double squareP = Math.Pow(dmr.daDeviceMeasureMainParam[i + 16], 2);
                    double squareS = Math.Pow(dmr.daDeviceMeasureMainParam[i + 48], 2);
                    double squareQ = squareS - squareP;
                    if (squareQ > 0)
                    {
                        dmr.daDeviceMeasureMainParam[i + 24] = Math.Sqrt(squareQ);
                    }
                    else
                    {
                        dmr.daDeviceMeasureMainParam[i + 24] = 0;
                    }

                    if (dmr.daDeviceMeasureMainParam[i + 28] >= 0)
                    {
                        dmr.daDeviceMeasureMainParam[i + 24] = Math.Abs(dmr.daDeviceMeasureMainParam[i + 24]);
                    }
                    else
                    {
                        dmr.daDeviceMeasureMainParam[i + 24] = -Math.Abs(dmr.daDeviceMeasureMainParam[i + 24]);
                    }
                }
                dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPIFE] = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPIF1] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPIF2] + dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPIF3];
                // These unbalance inputs come from the fundamental (index 0) of the last harmonic
                // packet, divided by √2. u1 and u2 come from the corrected amplitudes of channels
                // 0 and 1. reA, reB and reC are the moduli of pairs 18/19, 20/21 and 22/23 times
                // CorrectCoef[0]; a pair of 100 and 0 with a coefficient of 1 gives about 70.71.
                double u1 = dmr.daaDeviceMeasureHarmonicAmplitudeValue[0, 0] / (Math.Sqrt(2));
                double u2 = dmr.daaDeviceMeasureHarmonicAmplitudeValue[1, 0] / (Math.Sqrt(2));
                double reA = CorrectCoef[0] * Math.Sqrt(Math.Pow(harmonicComplexComponentValue[18, 0], 2) + Math.Pow(harmonicComplexComponentValue[19, 0], 2)) / (Math.Sqrt(2));
                double reB = CorrectCoef[0] * Math.Sqrt(Math.Pow(harmonicComplexComponentValue[20, 0], 2) + Math.Pow(harmonicComplexComponentValue[21, 0], 2)) / (Math.Sqrt(2));
                double reC = CorrectCoef[0] * Math.Sqrt(Math.Pow(harmonicComplexComponentValue[22, 0], 2) + Math.Pow(harmonicComplexComponentValue[23, 0], 2)) / (Math.Sqrt(2));
                double u0 = 0;
                double delta = 99999999999;
                double uv = 0;
                // A zero reA would mean dividing by zero, so u0 and uv are set to 0 instead.
                if (reA != 0)
                {
                    u0 = (Math.Pow(u2, 2) - Math.Pow(u1, 2)) / (reA);
                    uv = (Math.Pow(reB, 2) - Math.Pow(reC, 2)) / (reA);
                }
                else
                {
                    u0 = 0;
                    uv = 0;
                }
                // When 4·reB² is less than (reA + uv)², or 4·u2² is less than (reA + u0)², an
                // inner square root gives NaN. That NaN carries into delta and into the unbalance
                // coefficients below.
                delta = dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_NonSinCoef_U0] = Math.Sqrt(Math.Pow((uv - 3 * u0), 2) + Math.Pow(Math.Sqrt(4 * Math.Pow(reB, 2) - Math.Pow(reA + uv, 2)) - 3 * Math.Sqrt(4 * Math.Pow(u2, 2) - Math.Pow(reA + u0, 2)), 2)) / (double)6;
                // UcpP and UcpN differ only in the sign between √3·reA and the shared square root.
                // reA is a scaled modulus and Math.Sqrt never returns a negative number, so UcpP ≥
                // UcpN and K2U stays at or below 100 unless a NaN appears.
                double UcpP = dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_NonSinCoef_U1] = Math.Sqrt((Math.Pow((Math.Sqrt(3) * reA + Math.Sqrt(4 * Math.Pow(reB, 2) - Math.Pow((uv + reA), 2))), 2) + Math.Pow(uv, (double)2)) / 12);
                double UcpN = dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_NonSinCoef_U2] = Math.Sqrt((Math.Pow((Math.Sqrt(3) * reA - Math.Sqrt(4 * Math.Pow(reB, 2) - Math.Pow(uv + reA, 2))), 2) + Math.Pow(uv, 2.0)) / 12);
                // K2U is 100·UcpN/UcpP; 2 and 230 give about 0.87. A zero UcpP gives infinity, or
                // NaN if UcpN is also 0.
                dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_NonSinCoef_K2U] = 100 * UcpN / UcpP;
                // K0U scales delta the same way, with an extra √3: delta 1 and UcpP 230 give 100 ×
                // 1.732 / 230 ≈ 0.753.
                dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_NonSinCoef_K0U] = 100 * Math.Sqrt(3) * delta / UcpP;
            }

        }

        /// <summary>
        /// Ф-ии корректировки интегральных параметров
        /// </summary>
        /// <param name="conType"></param>
        /// <param name="dmp"></param>
        /// <param name="value"></param>
        /// <param name="dmr"></param>
        /// <returns></returns>
        private double Correct_U_I(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // Each harmonic adds A²·(C² − 1)/2, the change in its mean square when the bare
            // amplitude A is multiplied by C. The corrected value is √(value² + sum). A = 10 and C
            // = 1.1 add 100 × 0.21 / 2 = 10.5, so 7 becomes √59.5 ≈ 7.71.
            double correctedValue = 0;
            // In a 3p3w connection, meas_I2 is corrected as |I1 + I3|. The I1 and I3 terms add,
            // and the cross term changes by 2·(Pk − P) using the I3–I1 angle, which gives the
            // signs below.
            if ((conType == CE60x.Defines.ConnectionType.conType_3p3w) && (dmp == CE60x.Defines.DeviceMeasureParam.meas_I2))
            {
                double squareCorrectionI1 = 0, squareCorrectionI3 = 0;
                CE60x.Defines.DeviceMeasureChannel channelI = CE60x.Defines.DeviceMeasureChannel.channel_I1;
                CE60x.Defines.DeviceMeasureChannel channelI3 = CE60x.Defines.DeviceMeasureChannel.channel_I3;
                CE60x.Defines.DeviceAngleComponent angle = CE60x.Defines.DeviceAngleComponent.angle_I3_I1;
                // Both sums use the same coefficients as the cross terms. With every CorrectCoef
                // at 1, all three terms are zero and the value comes back as decoded.
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    squareCorrectionI1 += Math.Pow(deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI, harmonicIndex], 2.0) * (Math.Pow(CorrectCoef[harmonicIndex], 2.0) - 1.0) / 2;
                    squareCorrectionI3 += Math.Pow(deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI3, harmonicIndex], 2.0) * (Math.Pow(CorrectCoef[harmonicIndex], 2.0) - 1.0) / 2;
                }

                correctedValue = Math.Sqrt(Math.Pow(value, 2) + squareCorrectionI1 + squareCorrectionI3 - 2 * Calculate_P(ref dmr, channelI, channelI3, angle) + 2 * Calculate_Pk(ref dmr, channelI, channelI3, angle));
            }
            else
            {
                double squareCorrection = 0;
                // The channel_U1 default only matters for a dmp outside the six cases, and
                // InitMeasureParam passes only those six here.
                CE60x.Defines.DeviceMeasureChannel channelI = CE60x.Defines.DeviceMeasureChannel.channel_U1;
                switch (dmp)
                {
                    case CE60x.Defines.DeviceMeasureParam.meas_U1:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_U1;
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_U2:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_U2;
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_U3:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_U3;
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_I1:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_I1;
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_I2:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_I2;
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_I3:
                        channelI = CE60x.Defines.DeviceMeasureChannel.channel_I3;
                        break;
                }

                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    squareCorrection += Math.Pow(deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI, harmonicIndex], 2.0) * (Math.Pow(CorrectCoef[harmonicIndex], 2.0) - 1.0) / 2;
                }

                // A negative sum under the root gives NaN.
                correctedValue = Math.Sqrt(Math.Pow(value, 2) + squareCorrection);
            }

            return correctedValue;
        }

        /// <summary>
        /// A line value between two phases is corrected as |Ua − Ub|. Both phase terms add, and the
        /// cross term changes by −2·(Pk − P), so the signs are the reverse of the I2 case in
        /// Correct_U_I. meas_UL1 pairs U1 with U2, UL2 pairs U2 with U3, and UL3 pairs U3 with U1,
        /// each with its own angle.
        /// </summary>
        private double Correct_UL(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double correctedValue = 0;

            CE60x.Defines.DeviceMeasureChannel firstChannel = CE60x.Defines.DeviceMeasureChannel.channel_U1;
            CE60x.Defines.DeviceMeasureChannel secondChannel = CE60x.Defines.DeviceMeasureChannel.channel_U2;
            CE60x.Defines.DeviceAngleComponent angle = CE60x.Defines.DeviceAngleComponent.angle_U1_U2;
            switch (dmp)
            {
                case CE60x.Defines.DeviceMeasureParam.meas_UL1:
                    firstChannel = CE60x.Defines.DeviceMeasureChannel.channel_U1;
                    secondChannel = CE60x.Defines.DeviceMeasureChannel.channel_U2;
                    angle = CE60x.Defines.DeviceAngleComponent.angle_U1_U2;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_UL2:
                    firstChannel = CE60x.Defines.DeviceMeasureChannel.channel_U2;
                    secondChannel = CE60x.Defines.DeviceMeasureChannel.channel_U3;
                    angle = CE60x.Defines.DeviceAngleComponent.angle_U2_U3;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_UL3:
                    firstChannel = CE60x.Defines.DeviceMeasureChannel.channel_U3;
                    secondChannel = CE60x.Defines.DeviceMeasureChannel.channel_U1;
                    angle = CE60x.Defines.DeviceAngleComponent.angle_U3_U1;
                    break;
            }
            double firstSquareCorrection = 0, secondSquareCorrection = 0;
            // With every CorrectCoef at 1, both sums are 0 and Pk equals P, so the line value is
            // returned as decoded.
            for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
            {
                firstSquareCorrection += Math.Pow(deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)firstChannel, harmonicIndex], 2.0) * (Math.Pow(CorrectCoef[harmonicIndex], 2) - 1.0) / 2;
                secondSquareCorrection += Math.Pow(deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)secondChannel, harmonicIndex], 2.0) * (Math.Pow(CorrectCoef[harmonicIndex], 2.0) - 1.0) / 2;
            }

            correctedValue = Math.Sqrt(Math.Pow(value, 2) + firstSquareCorrection + secondSquareCorrection + 2 * Calculate_P(ref dmr, firstChannel, secondChannel, angle) - 2 * Calculate_Pk(ref dmr, firstChannel, secondChannel, angle));
            return correctedValue;
        }

        private double Correct_UIM(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double correctedValue = 0;
            CE60x.Defines.DeviceMeasureChannel channel = CE60x.Defines.DeviceMeasureChannel.channel_U1;
            switch (dmp)
            {
                case CE60x.Defines.DeviceMeasureParam.meas_UM1:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_U1;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_UM2:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_U2;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_UM3:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_U3;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_IM1:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_I1;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_IM2:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_I2;
                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_IM3:
                    channel = CE60x.Defines.DeviceMeasureChannel.channel_I3;
                    break;
            }

            // Adds the difference between the corrected and bare amplitude sums, with each term
            // divided by √2 · 1.11111 ≈ 1.5713. One harmonic at 10 bare and 10.2 corrected adds
            // 0.2 / 1.5713 ≈ 0.127 to the value.
            double correctedSum = 0, uncorrectedSum = 0;
            for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
            {
                correctedSum += dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channel, harmonicIndex] / (Math.Sqrt(2) * 1.11111);
                uncorrectedSum += deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channel, harmonicIndex] / (Math.Sqrt(2) * 1.11111);
            }
            correctedValue = value - uncorrectedSum + correctedSum;
            return correctedValue;
        }

        private double Correct_P(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double correctedValue = 0;
            // For 3p3w P2, the correction adds P − Pk for the U2–I1 pair and for the U2–I3 pair,
            // each summed over all 40 harmonics.
            if ((conType == CE60x.Defines.ConnectionType.conType_3p3w) && (dmp == CE60x.Defines.DeviceMeasureParam.meas_P2))
            {
                correctedValue = value + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3);
            }
            else
            {
                // Otherwise, the phase's bare harmonic P sum is swapped for the corrected one:
                // value 1000, bare sum 990 and corrected sum 1001 give 1011. InitHarmonic writes
                // both tables for phases 0..2.
                double correctedSum = 0, uncorrectedSum = 0;
                // phaseIndex is the position of the phase after meas_P1, so the three phase members
                // must stay consecutive in the enum.
                int phaseIndex = dmp - CE60x.Defines.DeviceMeasureParam.meas_P1;
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    correctedSum += dmr.daaDeviceMeasureHarmonicPowerP[phaseIndex, harmonicIndex];
                    uncorrectedSum += deviceMeasureHarmonicPowerP_NotCorrected[phaseIndex, harmonicIndex];
                }
                correctedValue = value - uncorrectedSum + correctedSum;
            }

            return correctedValue;
        }

        private double Correct_QPV(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double retVal = 0;
            // devide is 1/√3 ≈ 0.5774. Each case multiplies it by a mix of Pk − P cross-phase
            // terms, so the correction is the amplitude-only change in those products.
            double devide = 1 / Math.Sqrt(3);

            // For 3p3w QPV2, U1 and U3 are paired with I1 and I3. The U1 pairs enter as Pk − P and
            // the U3 pairs as P − Pk.
            if ((conType == CE60x.Defines.ConnectionType.conType_3p3w) && (dmp == CE60x.Defines.DeviceMeasureParam.meas_QPV2))
            {
                retVal = devide * (Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1) + Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3));
            }
            else
            {
                switch (dmp)
                {
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV1:
                        // For phase n, the U of the next phase enters as Pk − P and the U of the
                        // phase after that as P − Pk, both against In. QPV1 uses U2 and U3, QPV2
                        // uses U3 and U1, and QPV3 uses U1 and U2.
                        retVal = devide * (Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1));
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV2:
                        retVal = devide * (Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U3_I2) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U3_I2) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U1_I2) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U1_I2));
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QPV3:
                        retVal = devide * (Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3) + Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3));
                        break;
                }
            }
            // A dmp that matches no case leaves retVal at 0, so the value passes through.
            return value + retVal;
        }

        private double Correct_QD(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double retVal = 0;

            if ((conType == CE60x.Defines.ConnectionType.conType_3p3w) && (dmp == CE60x.Defines.DeviceMeasureParam.meas_QD2))
            {
                retVal = Calculate_QD(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) - Calculate_QDk(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) + Calculate_QD(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3) - Calculate_QDk(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3);
            }
            else
            {
                switch (dmp)
                {
                    case CE60x.Defines.DeviceMeasureParam.meas_QD1:
                        retVal = Calculate_QDk(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1) - Calculate_QD(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QD2:
                        retVal = Calculate_QDk(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U2_I2) - Calculate_QD(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U2_I2);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QD3:
                        retVal = Calculate_QDk(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3) - Calculate_QD(false, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3);
                        break;
                }
            }
            return value + retVal;
        }

        private double Correct_QDINT(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // Same layout as Correct_QD, but with integral set to true. Each harmonic term is
            // divided by the harmonic number and shifted by a fixed π/2 rather than (h + 1)·π/2.
            double retVal = 0;

            if ((conType == CE60x.Defines.ConnectionType.conType_3p3w) && (dmp == CE60x.Defines.DeviceMeasureParam.meas_QDINT2))
            {

                retVal = Calculate_QD(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) - Calculate_QDk(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U2_I1) + Calculate_QD(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3) - Calculate_QDk(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U2_I3);
            }
            else
            {
                switch (dmp)
                {
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT1:
                        retVal = Calculate_QDk(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1) - Calculate_QD(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U1_I1);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT2:
                        retVal = Calculate_QDk(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U2_I2) - Calculate_QD(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U2, CE60x.Defines.DeviceMeasureChannel.channel_I2, CE60x.Defines.DeviceAngleComponent.angle_U2_I2);
                        break;
                    case CE60x.Defines.DeviceMeasureParam.meas_QDINT3:
                        retVal = Calculate_QDk(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3) - Calculate_QD(true, ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U3_I3);
                        break;
                }
            }
            return value + retVal;
        }

        private double Correct_QNT(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureParam dmp, double value, ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            // Scales a single cross-phase amplitude change by √3 ≈ 1.732: Pk − P for U1 with I3 in
            // QNT1, and P − Pk for U3 with I1 in QNT3. Any other dmp gets no change.
            double retVal = 0;

            switch (dmp)
            {
                case CE60x.Defines.DeviceMeasureParam.meas_QNT1:
                    retVal = Math.Sqrt(3) * (Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3) - Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U1, CE60x.Defines.DeviceMeasureChannel.channel_I3, CE60x.Defines.DeviceAngleComponent.angle_U1_I3));

                    break;
                case CE60x.Defines.DeviceMeasureParam.meas_QNT3:
                    retVal = Math.Sqrt(3) * (Calculate_P(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1) - Calculate_Pk(ref dmr, CE60x.Defines.DeviceMeasureChannel.channel_U3, CE60x.Defines.DeviceMeasureChannel.channel_I1, CE60x.Defines.DeviceAngleComponent.angle_U3_I1));
                    break;
            }
            return value + retVal;
        }

        private double Calculate_P(ref CE60x.Defines.DeviceMeasureResult dmr, CE60x.Defines.DeviceMeasureChannel channelU, CE60x.Defines.DeviceMeasureChannel channelI, CE60x.Defines.DeviceAngleComponent angle)
        {
            // Sums Au·Ai·cos θ / 2 over the 40 harmonics using the bare amplitudes. One harmonic
            // with amplitudes 10 and 2 at θ = π/3 gives 10 × 2 × 0.5 / 2 = 5. The angles come from
            // dmr and already include the current-angle shift, so Calculate_Pk − Calculate_P
            // isolates the effect of the amplitude correction.
            double retVal = 0;
            for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
            {
                retVal += deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelU, harmonicIndex]
                               * deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI, harmonicIndex]
                               * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex]);
            }
            retVal = retVal / 2;
            return retVal;
        }
        private double Calculate_Pk(ref CE60x.Defines.DeviceMeasureResult dmr, CE60x.Defines.DeviceMeasureChannel channelU, CE60x.Defines.DeviceMeasureChannel channelI, CE60x.Defines.DeviceAngleComponent angle)
        {
            // Same sum as Calculate_P, but with the corrected amplitudes from dmr. When those come
            // from InitHarmonic, each harmonic term is CorrectCoef² times the bare one.
            double retVal = 0;
            for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
            {
                retVal += dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelU, harmonicIndex]
                               * dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelI, harmonicIndex]
                               * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex]);
            }
            retVal = retVal / 2;
            return retVal;
        }

        private double Calculate_QD(bool integral, ref CE60x.Defines.DeviceMeasureResult dmr, CE60x.Defines.DeviceMeasureChannel channelU, CE60x.Defines.DeviceMeasureChannel channelI, CE60x.Defines.DeviceAngleComponent angle)
        {
            // With integral true, each term uses cos(θ − π/2) = sin θ and is divided by 2(h + 1);
            // index 2 divides by 6. With integral false, the shift grows with the harmonic. Index
            // 0 gives sin θ, index 1 gives cos(θ − π) = −cos θ, index 2 gives −sin θ and index 3
            // gives cos θ, and the cycle repeats every four harmonics.
            double retVal = 0;
            if (integral)
            {
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    retVal += deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelU, harmonicIndex]
                                   * deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI, harmonicIndex]
                                   * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex] - Math.PI / 2) / (2 * (harmonicIndex + 1));
                }
            }
            else
            {
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    retVal += deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelU, harmonicIndex]
                                   * deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channelI, harmonicIndex]
                                   * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex] - (harmonicIndex + 1) * Math.PI / 2) / 2;
                }
            }
            return retVal;
        }

        private double Calculate_QDk(bool integral, ref CE60x.Defines.DeviceMeasureResult dmr, CE60x.Defines.DeviceMeasureChannel channelU, CE60x.Defines.DeviceMeasureChannel channelI, CE60x.Defines.DeviceAngleComponent angle)
        {
            // Mirrors Calculate_QD term for term with the corrected amplitudes. When dmr holds the
            // amplitudes from the last InitHarmonic, QDk − QD is zero for any harmonic whose
            // CorrectCoef is 1.
            double retVal = 0;
            if (integral)
            {
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    retVal += dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelU, harmonicIndex]
                                   * dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelI, harmonicIndex]
                                   * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex] - Math.PI / 2) / (2 * (harmonicIndex + 1));
                }
            }
            else
            {
                for (int harmonicIndex = 0; harmonicIndex < 40; harmonicIndex++)
                {
                    retVal += dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelU, harmonicIndex]
                                   * dmr.daaDeviceMeasureHarmonicAmplitudeValue[(int)channelI, harmonicIndex]
                                   * Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[(int)angle, harmonicIndex] - (harmonicIndex + 1) * Math.PI / 2) / 2;
                }
            }
            return retVal;
        }
    }
}
