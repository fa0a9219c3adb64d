/*
 * Queues text commands for a measuring device, turns them into byte frames, and decodes the
 * device's replies into shared state and events. Command methods append to gvaCommandList; the
 * caller polls IsCommandExist and GetCommand, which marks an answer as awaited and starts the 5 s
 * answer timer. Each reply goes to InitRxString, which picks a branch by the prefix the reply
 * contains, hands the text between the brackets to DecoderTools, updates gstDeviceParams or
 * tempDeviceMeasureResult, and raises OnExistNewDeviceEvent. Measurement samples are averaged by
 * AveragingParam into newDeviceMeasureResult. A timeout retries the pending command once, then
 * aborts the exchange.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;


using CE603_Plugin;
using CE603_Plugin.Defines;
using CE603_Plugin.Decoder;

using CE60x.Defines;

using SE600_StructsAccess;


namespace CE603.HAL
{
    /// <summary>
    /// One instance holds both directions of the exchange: the outgoing queue and retry state, and
    /// all decoded device state, exposed through public fields that the decoders update by ref.
    /// </summary>
    public class DeviceDriver
    {
        #region Fields

        /// <summary>
        /// Set by the caller. InitRxString reads it to decide which measurement, part-of-time,
        /// energy, dosing and impulse replies are decoded and which events they raise.
        /// </summary>
        public CE603_Plugin.Defines.DeviceWorkMode geDeviceWorkMode;

        /// <summary>
        /// Device state shared with DecoderTools, which fills it through ref parameters as replies
        /// arrive. SetMeasureParam also writes connectionType and measureChannel here, and
        /// connectionType is then passed back into every measurement decode.
        /// </summary>
        public CE603_Plugin.Defines.DeviceParams gstDeviceParams = new CE603_Plugin.Defines.DeviceParams(3);

        /// <summary>
        /// Flags and strings of the exchange. IsExchangeRunning gates measurement decoding and
        /// IsWaitAnswer drives the answer timer. sTxString keeps the last outgoing text, so the
        /// CALIB and VERSION reply branches can read the parameter that was sent.
        /// </summary>
        public CE603_Plugin.Defines.ExchangeParams gstExchangeParams = new CE603_Plugin.Defines.ExchangeParams();

        /// <summary>
        /// Correction switches passed by ref to every InitMeasureParam call; the constructor turns
        /// each of them on.
        /// </summary>
        public CE603_Plugin.Defines.CorrectionParam gstCorrectionParam;

        /// <summary>
        /// History of completed averaging cycles. AveragingParam appends one entry per cycle and
        /// empties the list once it has grown past 5.
        /// </summary>
        public List<CE60x.Defines.DeviceMeasureResult> gvaDeviceMeasureResultArray = new List<CE60x.Defines.DeviceMeasureResult>();

        /// <summary>
        /// One entry per CALIB reply, pairing the coefficient index recovered from the sent command
        /// with the decoded value.
        /// </summary>
        public List<CE603_Plugin.Defines.CalibStruct> gvaCalibCoefArray = new List<CE603_Plugin.Defines.CalibStruct>();

        /// <summary>
        /// Decoder whose state is also used directly here: EnergyArray is zeroed on energy start,
        /// EtalonEnergy is cleared per input, and CorrectCoef and the uncorrected harmonic
        /// amplitudes are read by GetHarmonicCorrection.
        /// </summary>
        private CE603_Plugin.Decoder.DecoderTools gclDecoderTools = new CE603_Plugin.Decoder.DecoderTools();

        /// <summary>
        /// FIFO of commands not yet sent. Command methods add at the tail and GetCommand takes from
        /// the head. The timeout handler puts the unanswered command back at the head, so it goes
        /// out before anything queued later.
        /// </summary>
        private List<CE603_Plugin.Defines.Command> gvaCommandList = new List<CE603_Plugin.Defines.Command>();

        /// <summary>
        /// Averaged result of the last completed cycle. It is written only when AveragingParam
        /// closes a cycle, so between cycles it keeps the previous values.
        /// </summary>
        public CE60x.Defines.DeviceMeasureResult newDeviceMeasureResult = new CE60x.Defines.DeviceMeasureResult(CE603_Plugin.Defines.Constant.HARMONIC_COUNT);

        /// <summary>
        /// Working result that the decoders overwrite reply by reply. AveragingParam samples it
        /// when an index-0 measurement prefix arrives, and GetLastMeasure returns it.
        /// </summary>
        private CE60x.Defines.DeviceMeasureResult tempDeviceMeasureResult = new CE60x.Defines.DeviceMeasureResult(CE603_Plugin.Defines.Constant.HARMONIC_COUNT);

        /// <summary>
        /// Running sums for the current cycle: plain values for averaging_Mean, squares for
        /// averaging_RMS, and harmonic amplitudes in every mode. Each sum is zeroed when the cycle
        /// closes.
        /// </summary>
        private CE60x.Defines.DeviceMeasureResult summDeviceMeasureResult = new CE60x.Defines.DeviceMeasureResult(CE603_Plugin.Defines.Constant.HARMONIC_COUNT);

        /// <summary>
        /// Per-angle, per-harmonic sums of sines. Together with the cosine sums they give a
        /// circular mean, so angles just either side of zero average to near zero rather than to
        /// pi.
        /// </summary>
        private double[,] deviceMeasureHarmonicAngleValue_Sin = new double[(int)CE60x.Defines.DeviceAngleComponent.angle_count, CE603_Plugin.Defines.Constant.HARMONIC_COUNT];

        /// <summary>
        /// Cosine sums paired with deviceMeasureHarmonicAngleValue_Sin and reset together with them
        /// at the end of each cycle.
        /// </summary>
        private double[,] deviceMeasureHarmonicAngleValue_Cos = new double[(int)CE60x.Defines.DeviceAngleComponent.angle_count, CE603_Plugin.Defines.Constant.HARMONIC_COUNT];

        /// <summary>
        /// gnMeasureCount is the number of samples per averaging cycle. It is 1 unless
        /// SetMeasureCount changes it, so by default every sample closes a cycle. gnMeasureNumber
        /// counts the samples taken in the current cycle.
        /// </summary>
        private int gnMeasureCount = 1,
                    gnMeasureNumber = 0;

        /// <summary>
        /// Answer timeout. As a Windows Forms timer, its Tick is raised through the message loop of
        /// the thread that created it.
        /// </summary>
        private Timer timerWaitAnswer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Window that shows the traffic in both directions; AddToExchangeMonitor feeds it.
        /// </summary>
        private FormExchangeMonitor formExchangeMonitor = new FormExchangeMonitor();

        #endregion Fields

        #region Constructor

        public DeviceDriver()
        {
            // Five seconds without an answer counts as a timeout. The timer stays off until
            // GetCommand sends something.
            timerWaitAnswer.Interval = 5000;
            timerWaitAnswer.Tick += new EventHandler(timerWaitAnswer_Tick);
            timerWaitAnswer.Enabled = false;
            // Every correction starts enabled. Callers can switch single ones off through the
            // public field before replies are decoded.
            gstCorrectionParam = new CE603_Plugin.Defines.CorrectionParam();
            gstCorrectionParam.correct_AllParam = true;
            gstCorrectionParam.correct_UrmsIrms = true;
            gstCorrectionParam.correct_UmIm = true;
            gstCorrectionParam.correct_Ul = true;
            gstCorrectionParam.correct_P = true;
            gstCorrectionParam.correct_Qpv = true;
            gstCorrectionParam.correct_Qd = true;
            gstCorrectionParam.correct_Qdint = true;
            gstCorrectionParam.correct_Qnt = true;
        }
        #endregion Constructor

        #region Members

        /// <summary>
        /// Shows the monitor window; the same form instance is reused on each call.
        /// </summary>
        public void ShowExchangeMonitor()
        {
            formExchangeMonitor.Show();
        }

        /// <summary>
        /// input is true for received text and false for sent text. Only sent text is stored in
        /// sTxString, and the CALIB and VERSION reply branches read the bracket parameter from it.
        /// So the sending side has to pass each outgoing frame here before its reply arrives.
        /// </summary>
        public void AddToExchangeMonitor(string str, bool input)
        {
            if (input == false) gstExchangeParams.sTxString = str;
            formExchangeMonitor.ViewString(ref str, input);
        }

        /// <summary>
        /// Signature of the notification raised for each decoded condition, such as a new measure,
        /// limit, calibration coefficient or a disconnect.
        /// </summary>
        public delegate void ExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents evnt);

        /// <summary>
        /// Raised directly from InitRxString, AveragingParam and the timeout handler without a null
        /// check, so a handler has to be attached before the exchange starts.
        /// </summary>
        public event ExistNewDeviceEvent OnExistNewDeviceEvent;

        /// <summary>
        /// Decodes one reply. Every reply is first recorded and shown. During a running exchange,
        /// harmonic and measurement prefixes are tried first; if none of them matched, the
        /// remaining prefixes are tried in a fixed order and the first match wins. Matching uses
        /// IndexOf, so a prefix anywhere in the string counts. At the end the answer timer is set
        /// to match IsWaitAnswer, except when an energy start or stop reply fails to parse and the
        /// method returns early.
        /// </summary>
        public void InitRxString(string RxString)
        {
            gstExchangeParams.sRxString = RxString;
            AddToExchangeMonitor(RxString, true);
            bool allOk = false;
            if (gstExchangeParams.IsExchangeRunning)
            {
                // Harmonic replies are checked before the measurement prefixes, so a reply
                // containing id_HARM is never also treated as a measurement parameter.
                if (RxString.IndexOf(Prefix.id_HARM) > -1)
                {
                    gclDecoderTools.InitHarmonic(ExstractParam(RxString), ref gstDeviceParams, ref tempDeviceMeasureResult);
                    allOk = true;
                }
                else
                {
                    // Prefixes in id_RMeasParam are checked only in mode_MeasureEnergy and mode_DosingEnergy.
                    // id_FMeasParam is checked in every mode. The loop index doubles as the
                    // DeviceMeasureParam value, so the order of entries in each prefix array must
                    // match that enum.
                    if ((geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureEnergy) ||
                        (geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_DosingEnergy))
                    {
                        // The second loop below runs even when this one matched, so a reply can be
                        // decoded once from each array.
                        for (int i = 0; i < Prefix.id_RMeasParam.Length; i++)
                        {
                            if (RxString.IndexOf(Prefix.id_RMeasParam[i]) > -1)
                            {
                                gclDecoderTools.InitMeasureParam(ref gstCorrectionParam,
                                                                 gstDeviceParams.connectionType,
                                                                 (CE60x.Defines.DeviceMeasureParam)i, ExstractParam(RxString), 
                                                                 ref tempDeviceMeasureResult);
                                // Only a reply for index 0 passes the values gathered so far in
                                // tempDeviceMeasureResult to AveragingParam; replies for other
                                // indexes just update it.
                                if (i == 0) AveragingParam(ref tempDeviceMeasureResult);
                                allOk = true;
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < Prefix.id_FMeasParam.Length; i++)
                    {
                        if (RxString.IndexOf(Prefix.id_FMeasParam[i]) > -1)
                        {
                            gclDecoderTools.InitMeasureParam(ref gstCorrectionParam,
                                                             gstDeviceParams.connectionType,
                                                              (CE60x.Defines.DeviceMeasureParam)i, ExstractParam(RxString), ref tempDeviceMeasureResult);
                            // Same rule as in the first loop: index 0 triggers one averaging step.
                            if (i == 0) AveragingParam(ref tempDeviceMeasureResult);
                            allOk = true;
                            break;
                        }
                    }
                }
            }
            // Reached when the exchange is not running or no measurement prefix matched. Because
            // the chain is ordered, a reply containing several prefixes is handled only by the
            // first one tested.
            if (allOk == false)
            {
                if (RxString.IndexOf(Prefix.id_EVENT) > -1)
                {
                    // InitEvent gets the exchange parameters by ref, so an event reply can change
                    // exchange flags as well as set lastEvent.
                    gstDeviceParams.lastEvent = gclDecoderTools.InitEvent(ExstractParam(RxString), ref gstExchangeParams);
                    OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewEvent);
                }
                else
                    if (RxString.IndexOf(Prefix.id_F0_FREQ) > -1)
                    {
                        // The bracket text is a hexadecimal float image, which HexToFloat turns
                        // into a number.
                        gstDeviceParams.Frequency_F0 = gclDecoderTools.HexToFloat(ExstractParam(RxString));
                    }
                else
                            if (RxString.IndexOf(Prefix.id_F0_INDEX) > -1)
                            {
                                // Parsed as a hexadecimal integer; a non-hex parameter throws
                                // FormatException out of this method.
                                gstDeviceParams.ParamIndex_F0 = Convert.ToInt64(ExstractParam(RxString), 16);
                            }
                else
                                if (RxString.IndexOf(Prefix.id_F0_REDUCT) > -1)
                                {
                                    gstDeviceParams.Reduct_F0 = gclDecoderTools.HexToFloat(ExstractParam(RxString));
                                }
                else
                                    if (RxString.IndexOf(Prefix.id_LIMIT) > -1)
                                    {
                                        // Limit replies update the limit fields in
                                        // gstDeviceParams. id_LIMIT and id_LIMIT_I raise
                                        // EVNT_IsNewLimit, while id_LIMIT_U updates silently.
                                        gclDecoderTools.InitLimit(ExstractParam(RxString), ref gstDeviceParams);
                                        OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewLimit);
                                    }
                                    else if (RxString.IndexOf(Prefix.id_LIMIT_I) > -1)
                                    {
                                        gclDecoderTools.InitLimit_I(ExstractParam(RxString), ref gstDeviceParams);
                                        OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewLimit);
                                    }
                                    else if (RxString.IndexOf(Prefix.id_LIMIT_U) > -1)
                                    {
                                        gclDecoderTools.InitLimit_U(ExstractParam(RxString), ref gstDeviceParams);
                                    }
                                    else if (RxString.IndexOf(Prefix.id_CALIB) > -1)
                                    {
                                        // The coefficient index is not in the reply; it is taken
                                        // from the last sent command and parsed as hex. For
                                        // example, after ReadCalibrate(26) the sent parameter is
                                        // "1A", so the index is 26.
                                        int index = Convert.ToInt32(ExstractParam(gstExchangeParams.sTxString), 16);
                                        double value = gclDecoderTools.InitCalib(index, ExstractParam(RxString));
                                        CE603_Plugin.Defines.CalibStruct cs = new CE603_Plugin.Defines.CalibStruct();
                                        cs.index = index;
                                        cs.value = value;
                                        gvaCalibCoefArray.Add(cs);

                                        // The event is raised before the index checks below, so
                                        // handlers see the new list entry but not yet the
                                        // gstDeviceParams fields that some indexes update.
                                        OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewCalib);

                                        if (index == SE603FramField.FM_WINDOWS_IN_SECOND())
                                        {
                                            gstDeviceParams.windowInSecond = value;
                                        }
                                        else if (index == SE603FramField.FM_ISP())
                                        {
                                            // For this index the raw parameter text is parsed
                                            // again as a decimal byte instead of using the decoded
                                            // value. Text outside 0 to 255 or with hex letters
                                            // throws.
                                            gstDeviceParams.deviceModification = Convert.ToByte(ExstractParam(RxString));
                                        }
                                         else if (index == SE603FramField.FM_Tg_UI1())
                                         {
                                             // The three Tg_UI indexes fill slots 0 to 2 of
                                             // calibrateTgU1I1, and the three Tg_UIn indexes fill
                                             // slots 0 to 2 of calibrateTgUnIn; these are the six
                                             // reads that StartExchange queues.
                                             gstDeviceParams.calibrateTgU1I1[0] = value;
                                         }
                                         else if (index == SE603FramField.FM_Tg_UI2())
                                         {
                                             gstDeviceParams.calibrateTgU1I1[1] = value;
                                         }
                                         else if (index == SE603FramField.FM_Tg_UI3())
                                         {
                                             gstDeviceParams.calibrateTgU1I1[2] = value;
                                         }
                                         else if (index == SE603FramField.FM_Tg_UI1n())
                                         {
                                             gstDeviceParams.calibrateTgUnIn[0] = value;
                                         }
                                         else if (index == SE603FramField.FM_Tg_UI2n())
                                         {
                                             gstDeviceParams.calibrateTgUnIn[1] = value;
                                         }
                                         else if (index == SE603FramField.FM_Tg_UI3n())
                                         {
                                             gstDeviceParams.calibrateTgUnIn[2] = value;
                                         }
                                    }
                                    else
                                        if (RxString.IndexOf(Prefix.id_DESCRIPTOR_HEAD) > -1)
                                        {
                                            // Descriptor head and descriptor replies are decoded
                                            // straight into gstDeviceParams without an event.
                                            gclDecoderTools.InitDescriptorHead(ExstractParam(RxString), ref gstDeviceParams);
                                        }
                                        else
                                            if (RxString.IndexOf(Prefix.id_DESCRIPTOR) > -1)
                                            {
                                                gclDecoderTools.InitDescriptor(ExstractParam(RxString), ref gstDeviceParams);
                                            }
                                            else
                                                if (RxString.IndexOf(Prefix.id_VERSION) > -1)
                                                {
                                                    // InitVersion receives both the parameter of the
                                                    // sent version request and the reply, and the reply
                                                    // then signals EVNT_IsConnected.
                                                    gclDecoderTools.InitVersion(ExstractParam(gstExchangeParams.sTxString), ExstractParam(RxString), ref gstDeviceParams);
                                                    OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsConnected);
                                                }
                                                else
                                                    if (RxString.IndexOf(Prefix.id_PART_OF_TIME) > -1)
                                                    {
                                                        // Part-of-time replies are used only during a
                                                        // running exchange in mode_MeasureMistake or
                                                        // mode_MeasureEnergy, and only mode_MeasureEnergy
                                                        // raises the event. The single
                                                        // character right after the prefix is the channel
                                                        // number and is parsed as decimal.
                                                        if (gstExchangeParams.IsExchangeRunning && ((geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureMistake) || (geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureEnergy)))
                                                        {
                                                            // Substring needs one character after the prefix and
                                                            // throws if the prefix ends the reply.
                                                            string channel = RxString.Substring(RxString.IndexOf(Prefix.id_PART_OF_TIME) + Prefix.id_PART_OF_TIME.Length, 1);
                                                            gclDecoderTools.InitPartOfTime(Convert.ToByte(channel), ExstractParam(RxString), geDeviceWorkMode, ref gstDeviceParams, ref tempDeviceMeasureResult);
                                                            if (geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureEnergy)
                                                            {
                                                                OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsEnergyPartOfTime);
                                                            }


                                                        }
                                                    }
                                                    else
                                                        if (RxString.IndexOf(Prefix.id_ENERGY_START) > -1)
                                                        {
                                                            // id_ENERGY_START and id_ENERGY_STOP are tested
                                                            // before id_ENERGY, so replies containing them never
                                                            // reach the dosing branch. Any parse failure leaves
                                                            // the method at once, without the event and without
                                                            // the timer update at its end. This includes mask 0,
                                                            // where GetInputIdx returns -1 and indexing with it
                                                            // throws.
                                                            try
                                                            {
                                                                // The mask is read twice: once for its lowest set
                                                                // bit index and once as the whole decimal byte. For
                                                                // example, a parameter of 5 (binary 101) gives input
                                                                // 0, and the loop starts inputs 0 and 2 while
                                                                // skipping 1.
                                                                int input = GetInputIdx(RxString);
                                                                int mask = Convert.ToByte(ExstractParam(RxString));

                                                                // Marks each input of the mask, from the lowest set
                                                                // bit on, as running and zeroes its energy counts in
                                                                // every row before announcing the start.
                                                                for (int n = input; n < gstDeviceParams.fl_EnergyRun.Length; n++)
                                                                {
                                                                    // The lowest set bit always passes; higher inputs
                                                                    // pass only when their bit is set.
                                                                    if (n > input && (mask & (1 << n)) == 0) continue;
                                                                    gstDeviceParams.fl_EnergyRun[n] = true;
                                                                    for (int i = 0; i < gclDecoderTools.EnergyArray.GetLength(0); i++)
                                                                    {
                                                                        // Each row of EnergyArray is cleared for this input,
                                                                        // so its counts restart from zero.
                                                                        gclDecoderTools.EnergyArray[i, n] = 0;

                                                                    }
                                                                }
                                                                OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsEnergyMeasStarted);
                                                            }
                                                            catch (Exception)
                                                            {
                                                                return;
                                                            }
                                                        }
                                                        else if (RxString.IndexOf(Prefix.id_ENERGY_STOP) > -1)
                                                        {
                                                            int input;
                                                            try
                                                            {
                                                                // Same mask parsing as the start branch. Here the
                                                                // event is raised after the try, and a parse failure
                                                                // returns before it. Mask 6 (binary 110) gives input
                                                                // 1 and stops inputs 1 and 2.
                                                                input = GetInputIdx(RxString);
                                                                int mask = Convert.ToByte(ExstractParam(RxString));
                                                                for (int n = input; n < gstDeviceParams.fl_EnergyRun.Length; n++)
                                                                    if (n == input || (mask & (1 << n)) != 0) gstDeviceParams.fl_EnergyRun[n] = false;
                                                            }
                                                            catch
                                                            {
                                                                return;
                                                            }
                                                            OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsEnergyMeasStopped);
                                                        }
                                                        else
                                                            if (RxString.IndexOf(Prefix.id_ENERGY) > -1)
                                                            {
                                                                // Energy replies count only in a running dosing
                                                                // exchange, and they are always decoded as channel
                                                                // 1.
                                                                if (gstExchangeParams.IsExchangeRunning && (geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_DosingEnergy))
                                                                {

                                                                    gclDecoderTools.InitPartOfTime(1, ExstractParam(RxString), geDeviceWorkMode, ref gstDeviceParams, ref tempDeviceMeasureResult);

                                                                    OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewEnergyDose);

                                                                }
                                                            }
                                                            else
                                                                if (RxString.IndexOf(Prefix.id_DOSING_DONE) > -1)
                                                                {
                                                                    // Dosing completion is reported in dosing mode even
                                                                    // when IsExchangeRunning is false.
                                                                    if (geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_DosingEnergy)
                                                                    {
                                                                        OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsEnergyDosingDone);
                                                                    }
                                                                }
                                                                else
                                                                    if (RxString.IndexOf(Prefix.id_REDUCT) > -1)
                                                                    {
                                                                        // Like the F0 reduct, the value comes from a hex
                                                                        // float image, but here an event follows.
                                                                        gstDeviceParams.reduct = gclDecoderTools.HexToFloat(ExstractParam(RxString));
                                                                        OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewReduct);
                                                                    }
                                                                    else
                                                                        if (RxString.IndexOf(Prefix.id_IMPULSE_COUNT) > -1)
                                                                        {
                                                                            if (gstExchangeParams.IsExchangeRunning && geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureMistake)
                                                                            {
                                                                                // The digit after the prefix selects the input and
                                                                                // is parsed as decimal. The event is raised only
                                                                                // when InitImpulsCount returns true.
                                                                                string input = RxString.Substring(RxString.IndexOf(Prefix.id_IMPULSE_COUNT) + Prefix.id_IMPULSE_COUNT.Length, 1);
                                                                                if (gclDecoderTools.InitImpulsCount(Convert.ToByte(input), ExstractParam(RxString), ref gstDeviceParams))
                                                                                    OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewMistake);
                                                                            }
                                                                        }
                                                                        else if (RxString.IndexOf(Prefix.id_ERROR_TIME) > -1)
                                                                        {
                                                                            if (gstExchangeParams.IsExchangeRunning && geDeviceWorkMode == CE603_Plugin.Defines.DeviceWorkMode.mode_MeasureMistake)
                                                                            {
                                                                                // Same layout as the impulse count reply;
                                                                                // InitErrorTimeCount decides whether
                                                                                // EVNT_IsNewErrorTime is raised.
                                                                                string input = RxString.Substring(RxString.IndexOf(Prefix.id_ERROR_TIME) + Prefix.id_ERROR_TIME.Length, 1);
                                                                                if (gclDecoderTools.InitErrorTimeCount(Convert.ToByte(input), ExstractParam(RxString), ref gstDeviceParams))
                                                                                    OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewErrorTime);
                                                                            }
                                                                        }
                                                                        else if (RxString.IndexOf(Prefix.id_ZM) > -1)
                                                                        {

                                                                            // The whole reply is passed as well as its
                                                                            // parameter, so InitZCoef can read more than the
                                                                            // bracket text.
                                                                            gclDecoderTools.InitZCoef(RxString, ExstractParam(RxString));
                                                                        }


            }

            // IsWaitAnswer is not cleared anywhere in this method, and among the calls here only
            // InitEvent receives gstExchangeParams. The timeout handler also clears it when it
            // re-queues or aborts.
            timerWaitAnswer.Enabled = gstExchangeParams.IsWaitAnswer;
        }

        /// <summary>
        /// Callers check this before GetCommand, which indexes the head of the list and throws on
        /// an empty queue.
        /// </summary>
        public bool IsCommandExist()
        {
            return gvaCommandList.Count > 0;
        }

        public byte[] GetCommand()
        {
            // The command is kept in tempCmd so the timeout handler can put it back at the head of
            // the queue.
            gstExchangeParams.tempCmd = gvaCommandList[0];
            gvaCommandList.RemoveAt(0);

            gstExchangeParams.IsWaitAnswer = true;
            // A fresh send resets the repeat counter. While IsRepeatCommand is set, which the tick
            // handler sets and the device's EVNT[0] answer (DecoderTools.InitEvent) or the abort
            // path clears, the counter keeps growing, so a repeat that times out again aborts.
            if (!gstExchangeParams.IsRepeatCommand) gstExchangeParams.iCountRepeatCommand = 0;
            // With IsIgnoreExchangeError set, no timeout is started here. InitRxString may still
            // switch the timer on, because it copies IsWaitAnswer into it.
            if (!gstExchangeParams.IsIgnoreExchangeError) timerWaitAnswer.Enabled = true;
            // The frame is built from the stored copy, so a retry sends the same command.
            return CommandToBytes(gstExchangeParams.tempCmd);
        }

        public void SetMeasureCount(int count)
        {
            // Sets how many samples make one averaging cycle. The count in progress is not reset,
            // and the close test is gnMeasureNumber >= gnMeasureCount, so lowering the count below
            // that number closes the cycle on the next sample.
            gnMeasureCount = count;
        }

        /// <summary>
        /// Resets the mistake state of input i and its reference energy in DecoderTools; i must be
        /// a valid index of both mistakeParam and EtalonEnergy.
        /// </summary>
        public void ClearMeasureMistakeParam(int i)
        {
            gstDeviceParams.mistakeParam[i].IsMistakeExist = false;
            gstDeviceParams.mistakeParam[i].IsErrorTimeExist = false;
            gstDeviceParams.mistakeParam[i].ImpulsCount = 0;
            gstDeviceParams.mistakeParam[i].PartOfTime = 0;
            gstDeviceParams.mistakeParam[i].EndTimeCount = 0;
            gstDeviceParams.mistakeParam[i].TimeMeasure = 0;
            gstDeviceParams.mistakeParam[i].MetterMistake = 0;
            gstDeviceParams.mistakeParam[i].MistakeString = "";
            
            gclDecoderTools.EtalonEnergy[i] = 0;
        }
        
        /// <summary>
        /// Returns the correction coefficient of harmonic num, and that harmonic's amplitude on the
        /// given channel before correction. Both are read from DecoderTools' last decode.
        /// </summary>
        public void GetHarmonicCorrection(int num, CE60x.Defines.DeviceMeasureChannel channel, out double coef, out double harmon)
        {
            coef = gclDecoderTools.CorrectCoef[num];
            harmon = gclDecoderTools.deviceMeasureHarmonicAmplitudeValue_NotCorrected[(int)channel, num];
        }

        public CE60x.Defines.DeviceMeasureResult GetLastMeasure()
        {
            // This is the working result that replies keep updating, not the averaged
            // newDeviceMeasureResult.
            return tempDeviceMeasureResult;
        }

        #region Commands

        /// <summary>
        /// Queues a version request with the fixed parameter 02; its reply raises EVNT_IsConnected.
        /// </summary>
        public void ReadVersion()
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_READ_VERSION;
            cmd.cmdParam = "02";

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Queues calibration reads and the start command in one batch. The fF coefficient is read
        /// on every call, and the six Tg coefficients only when the exchange is not yet running.
        /// IsExchangeRunning is set at queue time, not on the reply, so replies to the queued reads
        /// already arrive with it true, and measurement prefixes are decoded from then on.
        /// </summary>
        public void StartExchange()
        {

            ReadCalibrate(SE603FramField.fF());
            
            if (!gstExchangeParams.IsExchangeRunning)
            {
                ReadCalibrate(SE603FramField.FM_Tg_UI1());
                ReadCalibrate(SE603FramField.FM_Tg_UI2());
                ReadCalibrate(SE603FramField.FM_Tg_UI3());
                ReadCalibrate(SE603FramField.FM_Tg_UI1n());
                ReadCalibrate(SE603FramField.FM_Tg_UI2n());
                ReadCalibrate(SE603FramField.FM_Tg_UI3n());
            }
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_START;
            cmd.cmdParam = "";
            gvaCommandList.Add(cmd);

            gstExchangeParams.IsExchangeRunning = true;
        }

        public void StopExchange()
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_STOP;
            cmd.cmdParam = "";
            gvaCommandList.Add(cmd);

            // The flag drops when the stop is queued, so measurement replies that still arrive
            // before it is sent fall through to the non-measurement prefixes.
            gstExchangeParams.IsExchangeRunning = false;
        }

        /// <summary>
        /// Stores the connection type and channel locally, then queues them with the time and limit
        /// mode as decimal digits, with both enum values shifted by one. For example, connection 0,
        /// channel 2, time 5 and mode 1 give 130501. Enum values above 8, or time or mode above 99,
        /// lengthen the string.
        /// </summary>
        public void SetMeasureParam(CE60x.Defines.ConnectionType conType, CE60x.Defines.DeviceMeasureChannel channel, int time, byte limSetMode)
        {
            gstDeviceParams.connectionType = conType;
            gstDeviceParams.measureChannel = channel;

            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_MEASURE_PARAM;

            string param = "";

            param += ((byte)conType + 1).ToString("D1");
            param += ((byte)channel + 1).ToString("D1");
            param += time.ToString("D2");

            param += limSetMode.ToString("D2");

            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Builds a hex parameter of 14 characters when each field fits its width: group, polarity
        /// bits, measuring time, a fixed 0, input bits, mode and four packed divisors. Every array
        /// needs at least four elements, and polar and activeInput entries have to be 0 or 1 for
        /// the one-digit masks to hold.
        /// </summary>
        public void SetMistakeParam(byte activeGroup, byte[] polar, int timeMeasure, byte modeMeasure, byte[] activeInput, byte[] delimeters)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_MISTAKE_PARAM;

            string param = "";
            param += activeGroup.ToString("X1");
            // Bit k holds polar[k]; for example {1,0,1,1} packs to 13, which is sent as D.
            int packedBits = polar[0] | (polar[1] << 1) | (polar[2] << 2) | (polar[3] << 3);
            param += packedBits.ToString("X1");
            param += timeMeasure.ToString("X4");
            param += "0"; //energyType
            packedBits = activeInput[0] | (activeInput[1] << 1) | (activeInput[2] << 2) | (activeInput[3] << 3);
            param += packedBits.ToString("X1");

            param += modeMeasure.ToString("X1");

            packedBits = 0;
            for (int i = 0; i < 4; i++)
            {
                // Each divisor is halved, so odd values lose their low bit, and then placed in its
                // own 5-bit slot, so halves up to 31 fit. For example {2,4,6,8} gives halves 1, 2,
                // 3 and 4, which pack to 0x20C41 and are sent as 20C41.
                byte d = (byte)(delimeters[i] / 2);
                packedBits |= d << (i * 5);
            }
            param += packedBits.ToString("X5");

            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Bit k of the mask is activeInput[k]; for example {1,0,1,0} gives 5, sent as 05.
        /// </summary>
        public void StartEnegryMeasure(byte[] activeInput)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_ENERGY_PARAM;
            string param = "";


            // Same 4-bit input mask as in SetMistakeParam, sent here as two hex digits. The reply
            // handler starts each input in the mask.
            int inputMask = activeInput[0] | (activeInput[1] << 1) | (activeInput[2] << 2) | (activeInput[3] << 3);
            param += inputMask.ToString("X2");


            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Mirror of StartEnegryMeasure using the stop command; {0,1,1,0} gives mask 6, sent as 06.
        /// </summary>
        public void StopEnegryMeasure(byte[] activeInput)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_ENERGY_STOP;
            string param = "";


            int inputMask = activeInput[0] | (activeInput[1] << 1) | (activeInput[2] << 2) | (activeInput[3] << 3);
            param += inputMask.ToString("X2");

            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// The parameter is a fixed 0, then the mode as hex without padding, then the index as two
        /// hex digits; mode 2 and index 10 give 020A. A mode of 16 or more adds a digit and shifts
        /// the index.
        /// </summary>
        public void SetEnegryDosingParams(int dosingMode, int paramIdx)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_DOSING_PARAM;
            string param = "";
            param += "0";
            param += dosingMode.ToString("X");

            param += paramIdx.ToString("X2");

            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// The dose goes out as the 8 hex digits of its single-precision bit pattern, so 1.0 is
        /// sent as 3F800000.
        /// </summary>
        public void StartEnergyDosing(double dose)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_START_DOSING;

            string param = "";
            param += FloatToHex(dose);

            cmd.cmdParam = param;
            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Each limit is sent as two hex digits followed by a fixed 00; limits 10, 20 and 30 give
        /// 0A141E00. Values above 255 take more digits and shift the fields after them.
        /// </summary>
        public void ChangeLimit(int limit1, int limit2, int limit3, byte serv)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_LIMIT;

            cmd.cmdParam = String.Format("{0:X2}{1:X2}{2:X2}00", limit1, limit2, limit3);

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Same parameter layout as ChangeLimit, sent with cmd_SET_LIMIT_I.
        /// </summary>
        public void ChangeLimit_I(int limit1, int limit2, int limit3, byte serv)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_LIMIT_I;

            cmd.cmdParam = String.Format("{0:X2}{1:X2}{2:X2}00", limit1, limit2, limit3);

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Same parameter layout as ChangeLimit, sent with cmd_SET_LIMIT_U.
        /// </summary>
        public void ChangeLimit_U(int limit1, int limit2, int limit3, byte serv)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_LIMIT_U;

            cmd.cmdParam = String.Format("{0:X2}{1:X2}{2:X2}00", limit1, limit2, limit3);

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// The index goes out as two hex digits and is read back from sTxString when the CALIB
        /// reply arrives. So a reply is matched to the latest sent request, not to this queued one.
        /// </summary>
        public void ReadCalibrate(int coefIndex)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_READ_CALIB;
            cmd.cmdParam = coefIndex.ToString("X2");

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// The index as two hex digits is followed by the value's single-precision bits from
        /// FloatToHex; index 5 with 0.5 gives 053F000000.
        /// </summary>
        public void WriteCalibrate(int index, double value)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_WRITE_CALIB;
            cmd.cmdParam = index.ToString("X2") + FloatToHex(value);

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Unlike WriteCalibrate, the integer is sent as its own 32-bit pattern in 8 hex digits,
        /// not as a float: 300 gives 0000012C and -1 gives FFFFFFFF.
        /// </summary>
        public void WriteCalibrateIsp(int index, int value)
        {

            string param;
            byte[] byteValue = BitConverter.GetBytes(value);
            int valueBits = BitConverter.ToInt32(byteValue, 0);
            param = valueBits.ToString("X8");

            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_WRITE_CALIB;
            cmd.cmdParam = index.ToString("X2") + param;

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Queues the selection of the given index, sent as two hex digits.
        /// </summary>
        public void SetReduct(int index)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_REDUCT;
            cmd.cmdParam = index.ToString("X2");

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Index and limit are sent as two hex digits each; index 1 with limit 2 gives 0102.
        /// </summary>
        public void ReadReduct(int index, int limit)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_READ_REDUCT;
            cmd.cmdParam = index.ToString("X2") + limit.ToString("X2");

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Same header as ReadReduct, followed by the value's single-precision bits.
        /// </summary>
        public void WriteReduct(int index, int limit, double value)
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_WRITE_REDUCT;
            cmd.cmdParam = index.ToString("X2") + limit.ToString("X2") + FloatToHex(value);

            gvaCommandList.Add(cmd);
        }

        /// <summary>
        /// Queues the command with an empty parameter, which CommandToBytes still frames as empty
        /// brackets.
        /// </summary>
        public void SetCalibFreq()
        {
            CE603_Plugin.Defines.Command cmd = new CE603_Plugin.Defines.Command();
            cmd.cmdID = Prefix.cmd_SET_CALIB_FREQ;
            cmd.cmdParam = "";

            gvaCommandList.Add(cmd);
        }

        #endregion Commands

        /// <summary>
        /// Narrows the value to float and prints its IEEE 754 bits as 8 hex digits, most
        /// significant first. GetBytes and ToInt32 use the same byte order, so the result does not
        /// depend on the machine. Precision beyond float is lost; 1.0 gives 3F800000.
        /// </summary>
        private string FloatToHex(double Value)
        {
            byte[] byteValue = BitConverter.GetBytes((float)Value);
            int floatBits = BitConverter.ToInt32(byteValue, 0);

            return floatBits.ToString("X8");
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']', or an empty string when either
        /// is missing. For example, ab[1A]c gives 1A. If the first ']' comes before the first '[',
        /// the length is negative and Substring throws.
        /// </summary>
        private string ExstractParam(string str)
        {
            string strRes = "";
            int beginIdx = str.IndexOf('[');
            int endIdx = str.IndexOf(']');
            if ((beginIdx > -1) && (endIdx > -1))
            {
                strRes = str.Substring(beginIdx + 1, endIdx - beginIdx - 1);
            }
            return strRes;
        }

        /// <summary>
        /// Adds one sample to the running sums. averaging_Mean sums values and averaging_RMS sums
        /// squares, which gives a mean or an RMS. Any other mode adds nothing to the main and
        /// quality sums, but harmonics and angles are still accumulated.
        /// </summary>
        private void AveragingParam(ref  CE60x.Defines.DeviceMeasureResult dmr)
        {
            // The sample is counted even in modes that add nothing to the main sums, and the cycle
            // closes on the same count.
            gnMeasureNumber++;
            switch (gstDeviceParams.averagingMode)
            {
                
                case CE60x.Defines.ParamAveragingMode.averaging_Mean:
                    {
                        for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureParam.meas_count; i++)
                        {
                            summDeviceMeasureResult.daDeviceMeasureMainParam[i] += dmr.daDeviceMeasureMainParam[i]; 
                        }

                        for (int i = 0; i < (int)CE60x.Defines.NetworkQualityParam.nqlt_count; i++)
                        {
                            summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] += dmr.daDeviceMeasureNetworkQualityParam[i]; 
                        }

                    break;
                    }

                case CE60x.Defines.ParamAveragingMode.averaging_RMS:
                    {
                        for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureParam.meas_count; i++)
                        {
                            summDeviceMeasureResult.daDeviceMeasureMainParam[i] += dmr.daDeviceMeasureMainParam[i] * dmr.daDeviceMeasureMainParam[i]; 
                        }

                        for (int i = 0; i < (int)CE60x.Defines.NetworkQualityParam.nqlt_count; i++)
                        {
                            summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] +=  dmr.daDeviceMeasureNetworkQualityParam[i] * dmr.daDeviceMeasureNetworkQualityParam[i]; 
                        }
                        break;
                    }
            }

            for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureChannel.channel_count; i++)
            {
                for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                {
                    // Harmonic amplitudes are summed as plain values in every averaging mode,
                    // never squared.
                    summDeviceMeasureResult.daaDeviceMeasureHarmonicAmplitudeValue[i, j] += dmr.daaDeviceMeasureHarmonicAmplitudeValue[i, j];
                }
            }

            for (int i = 0; i < (int)CE60x.Defines.DeviceAngleComponent.angle_count; i++)
            {
                for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                {
                    // Summing unit vectors instead of raw angles avoids the wrap at zero. Angles
                    // 6.2 and 0.1 radians have sines that nearly cancel and positive cosines, so
                    // their mean comes out near 0 rather than 3.15.
                    deviceMeasureHarmonicAngleValue_Sin[i, j] += Math.Sin(dmr.daaDeviceMeasureHarmonicAngleValue[i, j]);
                    deviceMeasureHarmonicAngleValue_Cos[i, j] += Math.Cos(dmr.daaDeviceMeasureHarmonicAngleValue[i, j]);
                }
            }


            // When the cycle closes, the averages are written into newDeviceMeasureResult and the
            // sums are reset. For example, in averaging_RMS the samples 3 and 4 give sqrt((9+16)/2),
            // about 3.54.
            if (gnMeasureNumber >= gnMeasureCount)
            {

                // In any other mode neither case runs. The main and quality values in
                // newDeviceMeasureResult then keep their previous content, and their sums stay at
                // zero.
                switch (gstDeviceParams.averagingMode)
                {
                    case CE60x.Defines.ParamAveragingMode.averaging_Mean:
                        for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureParam.meas_count; i++)
                        {
                            newDeviceMeasureResult.daDeviceMeasureMainParam[i] = summDeviceMeasureResult.daDeviceMeasureMainParam[i] / gnMeasureNumber; 
                            summDeviceMeasureResult.daDeviceMeasureMainParam[i] = 0;
                        }

                        for (int i = 0; i < (int)CE60x.Defines.NetworkQualityParam.nqlt_count; i++)
                        {
                            newDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] = summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] / gnMeasureNumber; 
                            summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] = 0;
                        }
                        break;

                    case CE60x.Defines.ParamAveragingMode.averaging_RMS:
                        for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureParam.meas_count; i++)
                        {
                            newDeviceMeasureResult.daDeviceMeasureMainParam[i] = Math.Sqrt(summDeviceMeasureResult.daDeviceMeasureMainParam[i] / gnMeasureNumber); 
                            summDeviceMeasureResult.daDeviceMeasureMainParam[i] = 0;
                        }

                        for (int i = 0; i < (int)CE60x.Defines.NetworkQualityParam.nqlt_count; i++)
                        {
                            newDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] = Math.Sqrt(summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] / gnMeasureNumber);
                            summDeviceMeasureResult.daDeviceMeasureNetworkQualityParam[i] = 0;
                        }
                        break;
                }

                for (int i = 0; i < (int)CE60x.Defines.DeviceMeasureChannel.channel_count; i++)
                {
                    for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                    {
                        newDeviceMeasureResult.daaDeviceMeasureHarmonicAmplitudeValue[i, j] = summDeviceMeasureResult.daaDeviceMeasureHarmonicAmplitudeValue[i, j] / gnMeasureNumber;
                        summDeviceMeasureResult.daaDeviceMeasureHarmonicAmplitudeValue[i, j] = 0;
                    }
                }

                for (int i = 0; i < (int)CE60x.Defines.DeviceVectorAngleComponent.vector_count; i++)
                {
                    for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                    {
                        // Vector angles are not averaged; the values of the last sample are
                        // copied.
                        newDeviceMeasureResult.daaDeviceMeasureHarmonicVectorAngleValue[i, j] = dmr.daaDeviceMeasureHarmonicVectorAngleValue[i, j];
                    }
                }

                for (int i = 0; i < (int)CE60x.Defines.DeviceAngleComponent.angle_count; i++)
                {
                    for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                    {
                        double valRes = 0;

                        // Rebuilds the mean angle from the summed components. Atan covers only
                        // -pi/2 to pi/2, so pi is added when the cosine sum is negative, and 2 pi
                        // when the result is still negative, giving a value from 0 up to 2 pi. For
                        // example, sums of sin -1 and cos -1 give atan 0.785, plus pi gives 3.93,
                        // the 225 degree direction.
                        if (deviceMeasureHarmonicAngleValue_Cos[i, j] == 0)
                        {
                            // With a zero cosine sum the direction is straight up or down, and
                            // -pi/2 later becomes 3pi/2 through the 2 pi step. When both sums are
                            // zero the result is pi/2.
                            if (deviceMeasureHarmonicAngleValue_Sin[i, j] >= 0)
                            {
                                valRes = Math.PI / 2;
                            }
                            else
                            {
                                valRes = -Math.PI / 2;
                            }
                        }
                        else
                        {
                            valRes = Math.Atan(deviceMeasureHarmonicAngleValue_Sin[i, j] / deviceMeasureHarmonicAngleValue_Cos[i, j]);
                        }

                        if (deviceMeasureHarmonicAngleValue_Cos[i, j] < 0)
                        {
                            valRes += Math.PI;
                        }

                        if (valRes < 0)
                        {
                            valRes += Math.PI * 2;
                        }
                        newDeviceMeasureResult.daaDeviceMeasureHarmonicAngleValue[i, j] = valRes;
                        deviceMeasureHarmonicAngleValue_Sin[i, j] = 0;
                        deviceMeasureHarmonicAngleValue_Cos[i, j] = 0;
                    }
                }


                // Harmonic P and Q powers are copied from the last sample, not averaged, and only
                // for the first three rows.
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < CE603_Plugin.Defines.Constant.HARMONIC_COUNT; j++)
                    {
                        newDeviceMeasureResult.daaDeviceMeasureHarmonicPowerP[i, j] = dmr.daaDeviceMeasureHarmonicPowerP[i, j];
                        newDeviceMeasureResult.daaDeviceMeasureHarmonicPowerQ[i, j] = dmr.daaDeviceMeasureHarmonicPowerQ[i, j];
                    }
                }

                // Reset before the power coefficients and the history, so the next reply starts a
                // new cycle.
                gnMeasureNumber = 0;

                // Computed from the averaged powers, so these coefficients replace whatever the
                // quality averaging produced for the same entries.
                CalculatePowerCoefficient(ref newDeviceMeasureResult);

                // The history is emptied once it holds more than 5 results. Each entry gets its own
                // copy of the arrays, and newDeviceMeasureResult stays the instance that follows
                // the latest cycle.
                if (gvaDeviceMeasureResultArray.Count > 5)
                {
                    // The list grows to 6 entries. The next closed cycle clears it and adds one,
                    // so it then holds 1.
                    gvaDeviceMeasureResultArray.Clear();
                }

                CE60x.Defines.DeviceMeasureResult cycleResult = newDeviceMeasureResult;
                cycleResult.daDeviceMeasureMainParam = (double[])newDeviceMeasureResult.daDeviceMeasureMainParam.Clone();
                cycleResult.daDeviceMeasureNetworkQualityParam = (double[])newDeviceMeasureResult.daDeviceMeasureNetworkQualityParam.Clone();
                cycleResult.daaDeviceMeasureHarmonicAmplitudeValue = (double[,])newDeviceMeasureResult.daaDeviceMeasureHarmonicAmplitudeValue.Clone();
                cycleResult.daaDeviceMeasureHarmonicVectorAngleValue = (double[,])newDeviceMeasureResult.daaDeviceMeasureHarmonicVectorAngleValue.Clone();
                cycleResult.daaDeviceMeasureHarmonicAngleValue = (double[,])newDeviceMeasureResult.daaDeviceMeasureHarmonicAngleValue.Clone();
                cycleResult.daaDeviceMeasureHarmonicPowerP = (double[,])newDeviceMeasureResult.daaDeviceMeasureHarmonicPowerP.Clone();
                cycleResult.daaDeviceMeasureHarmonicPowerQ = (double[,])newDeviceMeasureResult.daaDeviceMeasureHarmonicPowerQ.Clone();
                gvaDeviceMeasureResultArray.Add(cycleResult);
                // Raised after the entry is added, so handlers can read it from
                // gvaDeviceMeasureResultArray or from newDeviceMeasureResult.
                OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsNewMeasure);
            }
        }

        /// <summary>
        /// Divides each active and reactive power by the total meas_SE and stores the ratios as
        /// quality parameters; P 80 with SE 100 gives 0.8. When SE is zero, the double division
        /// yields infinity or NaN instead of throwing.
        /// </summary>
        private void CalculatePowerCoefficient(ref CE60x.Defines.DeviceMeasureResult dmr)
        {
            double powerSUM = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_SE];
            double power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_PE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_P] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPVE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QPV] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QPIFE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QPIF] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QD] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QNTE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QNT] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QHARME];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QHARM] = power / powerSUM;
            power = dmr.daDeviceMeasureMainParam[(int)CE60x.Defines.DeviceMeasureParam.meas_QDINTE];
            dmr.daDeviceMeasureNetworkQualityParam[(int)CE60x.Defines.NetworkQualityParam.nqlt_PowerCoef_QDINT] = power / powerSUM;
        }

        /// <summary>
        /// The first timeout puts the pending command back at the head of the queue. The next one
        /// clears the queue, stops the exchange and raises EVNT_IsDisconnected.
        /// </summary>
        private void timerWaitAnswer_Tick(object sender, EventArgs e)
        {
            // GetCommand zeroes this counter only for a fresh send. The re-queued command is sent
            // with IsRepeatCommand still set, so a second timeout takes the count to 2 and aborts.
            gstExchangeParams.iCountRepeatCommand++;
            gstExchangeParams.IsRepeatCommand = true;
            if (gstExchangeParams.iCountRepeatCommand < 2)
            {
                // The timer is left running here, so unless a reply arrives and switches it off,
                // the next tick counts a second timeout.
                gvaCommandList.Insert(0, gstExchangeParams.tempCmd);
                gstExchangeParams.IsWaitAnswer = false;
            }
            else//Break
            {
                // Everything queued is dropped along with the pending command, so the caller has
                // to queue the exchange again, for example through StartExchange.
                gvaCommandList.Clear();

                gstExchangeParams.IsExchangeRunning = false;
                gstExchangeParams.IsWaitAnswer = false;
                gstExchangeParams.IsRepeatCommand = false;
                timerWaitAnswer.Enabled = false;
                OnExistNewDeviceEvent(CE603_Plugin.Defines.DeviceEvents.EVNT_IsDisconnected);
            }
        }

        /// <summary>
        /// Frames the command as its ID, then '[', the parameter and ']', with no terminator added.
        /// Each character becomes one byte holding its low 8 bits, which is exact only for
        /// character codes up to 255; a parameter of 1A ends the frame with the bytes of [1A].
        /// </summary>
        private byte[] CommandToBytes(CE603_Plugin.Defines.Command cmd)
        {
            string cmdStr = "" + cmd.cmdID + '[' + cmd.cmdParam + ']';
            byte[] cmdByteArray = new byte[cmdStr.Length];
            for (int i = 0; i < cmdByteArray.Length; i++)
            {
                cmdByteArray[i] = (byte)cmdStr[i];
            }
            return cmdByteArray;
        }



        /// <summary>
        /// Reads the bracket parameter as a decimal byte mask and returns the index of its lowest
        /// set bit, or -1 for zero; 12 (binary 1100) gives 2. Non-numeric text or values above 255
        /// throw, which the energy branches catch.
        /// </summary>
        private int GetInputIdx(string RxString)
        {
            string input = ExstractParam(RxString);
            byte inputMask = Convert.ToByte(input);
            if (inputMask == 0) return -1;
            int idx = 0;
            while ((inputMask & 1) == 0)
            {
                idx++;
                inputMask >>= 1;
            }
            return idx;
        }
        #endregion Members
    }
}
