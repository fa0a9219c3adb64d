/*
 * Exercises DeviceDriver with no port. Device answers are fed in as text through InitRxString, and
 * queued commands are taken out with GetCommand. The tests then check decoded values in the
 * driver's public arrays and parameter structures, together with the events it raises. Exchange
 * plays one request and answer round, ending with the EVNT[0] frame, so a sequence of Exchange
 * calls walks through the queue one command at a time. Numbers inside frames are eight hex digits
 * of float bits, built by Hex.
 */
using System;
using System.Collections.Generic;
using CE60x.Defines;
using CE603.HAL;
using CE603_Plugin.Defines;
using SE600_StructsAccess;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class DeviceDriverTests
    {
        /// <summary>
        /// For example, 50 has the float bits 0x42480000, so the frame reads FRQ1[42480000].
        /// </summary>
        private static string Hex(double value)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0).ToString("X8");
        }

        // Answers each queued command as the device would: the sent text first, then the data frames, then EVNT[0].
        private static string Exchange(DeviceDriver driver, params string[] answers)
        {
            // Takes the next queued command and reads its bytes as ASCII text, such as "CR[..]".
            string sent = System.Text.Encoding.ASCII.GetString(driver.GetCommand());
            driver.AddToExchangeMonitor(sent, false);
            foreach (string answer in answers) driver.InitRxString(answer);
            driver.InitRxString("EVNT[0]");
            return sent;
        }

        [Fact]
        public void MeasurementSetLandsAtDefinedIndicesAndRaisesAveragedResult()
        {
            DeviceDriver driver = new DeviceDriver();
            List<DeviceEvents> events = new List<DeviceEvents>();
            driver.OnExistNewDeviceEvent += events.Add;
            driver.StartExchange();

            // The array has one slot per DeviceMeasureParam value, so values[i] belongs to
            // parameter i.
            double[] values = new double[(int)DeviceMeasureParam.meas_count];
            for (int i = 1; i <= 3; i++)
            {
                // Phases 1 to 3 sit at consecutive enum values from U1, I1, P1 and QD1. This gives
                // P = 801, 802, 803 and QD = -10, -20, -30.
                values[(int)DeviceMeasureParam.meas_U1 + i - 1] = 220;
                values[(int)DeviceMeasureParam.meas_I1 + i - 1] = 5;
                values[(int)DeviceMeasureParam.meas_P1 + i - 1] = 800 + i;
                values[(int)DeviceMeasureParam.meas_QD1 + i - 1] = -10 * i;
            }
            values[(int)DeviceMeasureParam.meas_Frq] = 50;
            // Every prefix except index 0 is sent; prefix i carries values[i], so the prefix table
            // must follow the enum's order.
            for (int i = 1; i < Prefix.id_FMeasParam.Length; i++)
                driver.InitRxString(Prefix.id_FMeasParam[i] + "[" + Hex(values[i]) + "]");
            // No result exists yet: the set is complete only when the index-0 frame arrives.
            Assert.Empty(driver.gvaDeviceMeasureResultArray);
            driver.InitRxString(Prefix.id_FMeasParam[0] + "[" + Hex(values[0]) + "]");

            // Exactly one new-measure event for the whole set.
            Assert.Equal(new[] { DeviceEvents.EVNT_IsNewMeasure }, events.ToArray());
            double[] main = driver.gvaDeviceMeasureResultArray[0].daDeviceMeasureMainParam;
            Assert.Equal(50, main[(int)DeviceMeasureParam.meas_Frq], 3);
            Assert.Equal(220, main[(int)DeviceMeasureParam.meas_U2], 3);
            Assert.Equal(5, main[(int)DeviceMeasureParam.meas_I3], 3);
            // PE is the sum of phases, 801+802+803 = 2406; QDE is likewise -10-20-30 = -60.
            Assert.Equal(2406, main[(int)DeviceMeasureParam.meas_PE], 2);
            Assert.Equal(-60, main[(int)DeviceMeasureParam.meas_QDE], 2);
            // S1 is U·I = 220·5 = 1100, and SE is 3·1100 = 3300.
            Assert.Equal(1100, main[(int)DeviceMeasureParam.meas_S1], 2);
            Assert.Equal(3300, main[(int)DeviceMeasureParam.meas_SE], 2);
            // geometric Q from S and P, with the sign of QD
            Assert.Equal(-Math.Sqrt(1100 * 1100 - 801 * 801), main[(int)DeviceMeasureParam.meas_QPIF1], 2);
            // Power factor is PE/SE = 2406/3300 ≈ 0.7291.
            Assert.Equal(2406 / 3300.0, driver.gvaDeviceMeasureResultArray[0].daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_P], 4);
        }

        [Fact]
        public void AveragingClosesAfterMeasureCountSamples()
        {
            DeviceDriver driver = new DeviceDriver();
            int measures = 0;
            driver.OnExistNewDeviceEvent += e => { if (e == DeviceEvents.EVNT_IsNewMeasure) measures++; };
            // RMS averaging over two samples makes one result from each two completed sets.
            driver.gstDeviceParams.averagingMode = ParamAveragingMode.averaging_RMS;
            driver.SetMeasureCount(2);
            driver.StartExchange();

            // Each FUP1 and FRQ1 pair is one sample, and FRQ1 ends it.
            driver.InitRxString("FUP1[" + Hex(3) + "]");
            driver.InitRxString("FRQ1[" + Hex(50) + "]");
            // One sample of two gives no event yet.
            Assert.Equal(0, measures);
            driver.InitRxString("FUP1[" + Hex(4) + "]");
            driver.InitRxString("FRQ1[" + Hex(50) + "]");

            Assert.Equal(1, measures);
            // The RMS of 3 and 4 is sqrt(12.5) ≈ 3.536, not the arithmetic mean 3.5.
            Assert.Equal(Math.Sqrt((9 + 16) / 2.0), driver.gvaDeviceMeasureResultArray[0].daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U1], 4);
        }

        [Fact]
        public void CalibrationAnswersAreDecodedByTheIndexOfTheSentRequest()
        {
            DeviceDriver driver = new DeviceDriver();
            List<DeviceEvents> events = new List<DeviceEvents>();
            driver.OnExistNewDeviceEvent += events.Add;
            driver.StartExchange();
            // The two requests go behind the reads already queued after StartExchange, in call
            // order.
            driver.ReadCalibrate(SE603FramField.FM_WINDOWS_IN_SECOND());
            driver.ReadCalibrate(SE603FramField.FM_ISP());

            Exchange(driver, "COEF[" + Hex(0.5) + "]");                       // fF
            Assert.Equal("CR[" + SE603FramField.FM_Tg_UI1().ToString("X2") + "]", Exchange(driver, "COEF[" + Hex(0.25) + "]"));
            // These rounds carry no COEF answer, so they add no coefficient and raise no event.
            for (int i = 0; i < 5; i++) Exchange(driver);                      // Tg_UI2 .. Tg_UI3n
            Assert.Equal("ST[]", Exchange(driver));
            Exchange(driver, "COEF[" + Hex(2.5) + "]");
            // The answer without float bits is taken as the number 7 for deviceModification.
            Exchange(driver, "COEF[7]");

            Assert.Equal(0.25, driver.gstDeviceParams.calibrateTgU1I1[0], 6);
            Assert.Equal(2.5, driver.gstDeviceParams.windowInSecond, 6);
            Assert.Equal(7, driver.gstDeviceParams.deviceModification);
            // Four entries and four events come from the four COEF answers: fF, Tg_UI1, the window
            // and ISP.
            Assert.Equal(4, driver.gvaCalibCoefArray.Count);
            Assert.Equal(4, events.FindAll(e => e == DeviceEvents.EVNT_IsNewCalib).Count);
            // After the last EVNT[0], no request is left waiting for its answer.
            Assert.False(driver.gstExchangeParams.IsWaitAnswer);
        }

        [Fact]
        public void EnergyAnswersStartAndStopEachInputOfTheirMask()
        {
            DeviceDriver driver = new DeviceDriver();
            int started = 0;
            driver.OnExistNewDeviceEvent += e => { if (e == DeviceEvents.EVNT_IsEnergyMeasStarted) started++; };

            // Mask 5 is binary 0101, so inputs 0 and 2 start, with one event for the whole mask.
            driver.InitRxString("SEVS[5]");
            Assert.Equal(new[] { true, false, true, false }, driver.gstDeviceParams.fl_EnergyRun);
            Assert.Equal(1, started);

            // The same mask stops both inputs, leaving all four false.
            driver.InitRxString("SEVP[5]");
            Assert.Equal(new bool[4], driver.gstDeviceParams.fl_EnergyRun);
        }

        [Fact]
        public void CommandsAreBuiltAsTheDeviceReadsThem()
        {
            DeviceDriver driver = new DeviceDriver();
            driver.SetMeasureParam(ConnectionType.conType_1p2w, DeviceMeasureChannel.channel_U3, 5, 1);
            driver.SetMistakeParam(1, new byte[] { 1, 0, 1, 1 }, 10, 0, new byte[] { 1, 1, 0, 0 }, new byte[] { 2, 4, 0, 0 });
            driver.ChangeLimit_I(1, 2, 3, 0);
            driver.ChangeLimit_U(4, 5, 6, 0);
            driver.StartEnegryMeasure(new byte[] { 0, 0, 1, 0 });
            // DOZE takes each argument as two hex digits, so 1 and 19 give "0113".
            driver.SetEnegryDosingParams(1, 19);
            driver.StartEnergyDosing(1.0);

            // Draining the queue shows each call queues one command, in call order.
            List<string> sent = new List<string>();
            while (driver.IsCommandExist()) sent.Add(System.Text.Encoding.ASCII.GetString(driver.GetCommand()));
            driver.OnExistNewDeviceEvent += e => { };
            driver.InitRxString("EVNT[0]");
            // SEVS[04] sets bit 2 for the mask {0,0,1,0}; STLI and STLU put their four arguments
            // as two hex digits each; DOZS carries 1.0 as float bits.
            Assert.Equal(new[] { "SC[130501]", "SE[1D000A03000041]", "STLI[01020300]", "STLU[04050600]", "SEVS[04]", "DOZE[0113]", "DOZS[3F800000]" }, sent.ToArray());
        }
    }
}
