/*
 * Exercises the plug-in end to end through the harness and Device. The tests cover measurement
 * flow, the retry and error path, settings persisted across instances, connection type, current
 * limits with overload, and error measurement. They also cover the error protocol, energy counting
 * per input, and dosing. Private controls are reached through Private, and device time advances
 * only through Tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CE60x.Defines;
using CE603.Plugin;
using CE603_Plugin.Defines;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class PluginTests
    {
        private static object Private(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void StartedExchangeBringsMeasurementsOldestFirst()
        {
            using (PluginHarness h = new PluginHarness())
            {
                Assert.Contains(h.Panel, h.Panel.DockPanel.Contents);
                List<double> voltages = new List<double>();
                // Each NewMeasure drains every available result with GetNewMeasure, so the list
                // ends up holding voltages in the order the plug-in returns them.
                h.Plugin.NewMeasure += count =>
                {
                    DeviceMeasureResult dmr = new DeviceMeasureResult();
                    while (h.Plugin.GetNewMeasure(ref dmr)) voltages.Add(dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U1]);
                };

                h.Panel.toolStripMenuItem_Start.PerformClick();
                h.Tick();
                // The first second reports Device's default of 220 V. Changing it between ticks
                // lets the order of the two results show.
                h.Device.Voltage = 230;
                h.Tick();

                Assert.Contains("ST[]", h.Sent);
                Assert.Equal(2, voltages.Count);
                // The third argument is a precision of one decimal place.
                Assert.Equal(220, voltages[0], 1);
                Assert.Equal(230, voltages[1], 1);
                Assert.Equal(h.Panel.toolStripMenuItem_Start, h.Panel.toolStripSplitButton_Exchange.DefaultItem);
            }
        }

        [Fact]
        public void UnansweredCommandIsRepeatedOnceThenExchangeError()
        {
            using (PluginHarness h = new PluginHarness())
            {
                int errors = 0;
                h.Plugin.ExchangeError += () => errors++;
                // With no answers, the single SP[] is sent once, repeated once, and then
                // ExchangeError is raised. The 15-second wait covers both timeouts.
                h.Answer = false;
                h.Panel.toolStripMenuItem_Stop.PerformClick();

                Assert.True(h.PumpUntil(() => errors > 0, 15000));
                Assert.Equal(2, h.Sent.Count(s => s == "SP[]"));
                // After the error the exchange button is disabled and its default item falls back
                // to Start.
                Assert.False(h.Panel.toolStripSplitButton_Exchange.Enabled);
                Assert.Equal(h.Panel.toolStripMenuItem_Start, h.Panel.toolStripSplitButton_Exchange.DefaultItem);
            }
        }

        [Fact]
        public void SavedMainSettingsComeBackInNewInstance()
        {
            MainSettings ms = new MainSettings();
            ms.sPortNumber = "COM5";
            ms.eAveragingMode = ParamAveragingMode.averaging_RMS;
            ms.nCountAddDigitAfterPoint = 2;
            ms.baMeasureParamVisible = new bool[] { true, false };
            using (PluginHarness h = new PluginHarness())
            {
                h.Plugin.SetMainSettings(ms);
                Assert.Equal(ParamAveragingMode.averaging_RMS, h.Driver.gstDeviceParams.averagingMode);
                Assert.Equal(2, h.Plugin.GetMainSettings().nCountAddDigitAfterPoint);
                // the user's value in the service mode is the one saved
                h.Panel.formServiceMode.numericUpDown_CountAddDigit.Value = 3;
            }
            // keepConfig keeps the file that the first instance left on Dispose, so this instance
            // reads its settings from there.
            using (PluginHarness h = new PluginHarness(keepConfig: true))
            {
                MainSettings read = h.Plugin.GetMainSettings();
                Assert.Equal("COM5", read.sPortNumber);
                Assert.Equal(ParamAveragingMode.averaging_RMS, read.eAveragingMode);
                Assert.Equal(3, read.nCountAddDigitAfterPoint);
                // The visibility array must come back element by element, both entries equal.
                Assert.Equal(ms.baMeasureParamVisible, read.baMeasureParamVisible);
            }
        }

        [Fact]
        public void InterfaceSettingsFollowTheChosenConnectionType()
        {
            using (PluginHarness h = new PluginHarness())
            {
                int changes = 0;
                h.Plugin.ChangeInterface += iup => changes++;
                ComboBox conType = (ComboBox)Private(h.Panel, "comboBox_ConType");
                // Index 1 of the connection type list maps to conType_1p2w. Choosing it raises
                // ChangeInterface once and sends SC[110100].
                conType.SelectedIndex = 1;
                Assert.True(h.PumpUntil(() => changes == 1 && h.Sent.Contains("SC[110100]")));

                InterfaceSettings settings = h.Plugin.GetInterfaceSettings();
                Assert.Equal(ConnectionType.conType_1p2w, settings.eConType);
                // The interface settings then report active phase 2.
                Assert.Equal(2, settings.nActivePhase);
            }
        }

        [Fact]
        public void DescriptorListsCurrentLimitsAndSentLimitsComeBackWithOverload()
        {
            using (PluginHarness h = new PluginHarness())
            {
                // the descriptor came before the version; the panel lists it on the coefficients read at start
                h.Panel.toolStripMenuItem_Start.PerformClick();
                Label limitsI = (Label)Private(h.Panel, "label_LimitsI");
                // The limits label is filled only after Start, when the coefficients are read.
                Assert.True(h.PumpUntil(() => limitsI.Text != ""));
                Assert.EndsWith("; 10; 50; 100; ", limitsI.Text);
                // The spin box maximum of 6 matches the six current ranges in the descriptor.
                Assert.Equal(6, ((NumericUpDown)Private(h.Panel, "numericUpDown_LimitI1")).Maximum);

                ((NumericUpDown)Private(h.Panel, "numericUpDown_LimitI1")).Value = 1;
                ((Button)Private(h.Panel, "button_SetLimitI")).PerformClick();

                Label overflow1 = (Label)Private(h.Panel, "label_Overflow1");
                Assert.True(h.PumpUntil(() => overflow1.Text != ""));
                // Setting range 1 for the first input sends STLI[01000000], and the driver stores
                // Limit[0] as 1.
                Assert.Contains("STLI[01000000]", h.Sent);
                // Only the first input's overflow label shows the overload text; the second stays
                // empty.
                Assert.Equal("Перегрузка", overflow1.Text);
                Assert.Equal("", ((Label)Private(h.Panel, "label_Overflow2")).Text);
                Assert.Equal(1, h.Driver.gstDeviceParams.Limit[0]);
            }
        }

        [Fact]
        public void ErrorMeasurementShowsTimeAndErrorInGridAndNewMistake()
        {
            using (PluginHarness h = new PluginHarness())
            {
                List<double> mistakes = new List<double>();
                h.Plugin.NewMistake += (index, value) => mistakes.Add(value);
                h.Panel.OpenAdditionalModes();
                FormAdditionalModes fam = h.Panel.formAdditionalModes;
                // Only row 0 is selected; rows 1 to 3 are cleared explicitly.
                for (int i = 0; i < 4; i++) fam.dataGridView_Mistake.Rows[i].Cells["Column_Select"].Value = i == 0;
                fam.dataGridView_Mistake.Rows[0].Cells["Column_Reduct"].Value = "1000";
                fam.dataGridView_Mistake.Rows[0].Cells["Column_Energy"].Value = "Активная";
                fam.numericUpDown_TimeMeasure.Value = 10;

                fam.toolStripButton_AddModeStart.PerformClick();
                h.Tick(3);
                // Tick(3) lets the start command go out and three device seconds pass. After that
                // the start button is disabled and the time cell shows mm:ss.
                Assert.Contains("SE[10000A01000000]", h.Sent);
                Assert.False(fam.toolStripButton_AddModeStart.Enabled);
                Assert.Matches(@"^\d\d:\d\d$", (string)fam.dataGridView_Mistake.Rows[0].Cells["Column_Time"].Value);

                h.Tick(10);
                Assert.NotEmpty(mistakes);
                // The computed error stays within ±1.
                Assert.InRange(mistakes[0], -1, 1);
                // The grid shows the same value as NewMistake, formatted with three decimals.
                Assert.Equal(mistakes[0].ToString("F3"), fam.dataGridView_Mistake.Rows[0].Cells["Column_Mistake"].Value);

                fam.toolStripButton_AddModeStop.PerformClick();
                // Stopping sends an all-zero SE, and the driver returns to mode_MeasureParam.
                Assert.True(h.PumpUntil(() => h.Sent.Last() == "SE[00000000000000]"));
                Assert.Equal(DeviceWorkMode.mode_MeasureParam, h.Driver.geDeviceWorkMode);
            }
        }

        [Fact]
        public void ProtocolTurnedOnAgainGoesOnAfterItsSeparator()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Panel.OpenAdditionalModes();
                FormAdditionalModes fam = h.Panel.formAdditionalModes;
                fam.checkBox_ProtocolMistake.Checked = true;
                // Turning the protocol off and on between two values inserts a separator row.
                fam.ViewMistake(0, "0.10", 0.1);
                fam.checkBox_ProtocolMistake.Checked = false;
                fam.checkBox_ProtocolMistake.Checked = true;
                fam.ViewMistake(0, "0.30", 0.3);

                DataGridView protocol = (DataGridView)Private(fam, "dataGridView_ProtocolMistake");
                // The null in the middle is that separator row's cell, with the first and second
                // values on either side.
                Assert.Equal(new object[] { "0.10", null, "0.30" }, protocol.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            }
        }

        [Fact]
        public void EnergyStartOnOneInputFillsItsRowWithFullPowerAndStopEndsIt()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Panel.OpenAdditionalModes();
                FormAdditionalModes fam = h.Panel.formAdditionalModes;
                fam.tabControl_Modes.SelectedIndex = 1;
                fam.toolStripButton_AddModeStart.PerformClick();
                // OnCellContentClick is protected, so reflection calls it to raise
                // CellContentClick for the Start cell of row 1, just as a click would.
                MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(fam.dataGridView_Energy, new object[] { new DataGridViewCellEventArgs(fam.dataGridView_Energy.Columns["Column_Start"].Index, 1) });

                h.Tick(3);
                Assert.Contains("SEVS[02]", h.Sent);
                // Row 1 goes out as SEVS[02] and sets fl_EnergyRun[1]. Row 0, which was not
                // started, keeps an empty power cell.
                Assert.True(h.Driver.gstDeviceParams.fl_EnergyRun[1]);
                Assert.True(double.Parse((string)fam.dataGridView_Energy.Rows[1].Cells["Column_Pt"].Value) > 0);
                Assert.Equal("", fam.dataGridView_Energy.Rows[0].Cells["Column_Pt"].Value);

                // "Полная мощность": one device second adds PE·1 s
                double pt = double.Parse((string)fam.dataGridView_Energy.Rows[1].Cells["Column_Pt"].Value);
                h.Tick();
                double pe = h.Driver.GetLastMeasure().daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_PE];
                // PE over one second adds PE/3600 to the cell. The difference between two readings
                // is compared to two decimal places.
                Assert.Equal(pe / 3600, double.Parse((string)fam.dataGridView_Energy.Rows[1].Cells["Column_Pt"].Value) - pt, 2);

                fam.toolStripButton_AddModeStop.PerformClick();
                // Stop sends SEVP[02] and clears the input's run flag.
                Assert.True(h.PumpUntil(() => !h.Driver.gstDeviceParams.fl_EnergyRun[1]));
                Assert.Contains("SEVP[02]", h.Sent);
            }
        }

        [Fact]
        public void DoseRunsToDone()
        {
            using (PluginHarness h = new PluginHarness())
            {
                int done = 0;
                h.Plugin.EnergyDosingDone += () => done++;
                h.Panel.OpenAdditionalModes();
                FormAdditionalModes fam = h.Panel.formAdditionalModes;
                fam.tabControl_Modes.SelectedIndex = 2;
                fam.toolStripButton_AddModeStart.PerformClick();
                // The dose is entered after the mode is started and before dosing starts.
                fam.textBox_DosingEnergyVal.Text = "2";
                fam.button_DosingStart.PerformClick();

                h.Tick(1);
                Assert.Contains("DOZE[0013]", h.Sent);
                // The dose of 2 goes out as the hex of its single-precision bits, the same
                // encoding the KW test builds for its constant.
                Assert.Contains("DOZS[40000000]", h.Sent);
                // Each check of the condition advances one device second, for up to 20 seconds of
                // wall time, until EnergyDosingDone fires.
                Assert.True(h.PumpUntil(() => { h.Tick(); return done > 0; }, 20000));
                Assert.Equal("Закончено", ((Label)Private(fam, "label_DosingTime")).Text);
                // When dosing finishes, the time label shows the finished text and the start
                // button is enabled again.
                Assert.True(fam.button_DosingStart.Enabled);
            }
        }
    }
}
