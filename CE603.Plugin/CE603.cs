/*
 * Connects a metering device driver and its dockable control panel to a host application through
 * the IDevicePlugin interface. Initialize must run first: it docks the panel, starts a 100 ms
 * polling timer and subscribes InitNewDeviceEvent to the driver's events. Bytes from the host come
 * in through InitRxBytes, are cut into frames at ']' and passed to the driver. The driver then
 * raises events, and InitNewDeviceEvent turns each one into panel updates and into this class's
 * public events. In the other direction, the timer tick passes queued driver commands to the host
 * through ExistCommand, and it raises ChangeInterface when the panel has flagged an interface
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Oblatia.CE60x;
using CE60x.Defines;
using CE603.HAL;
using CE603_Plugin.Defines;
using WeifenLuo.WinFormsUI.Docking;


namespace CE603.Plugin
    {
    public class CE603 : IDevicePlugin
        {
        private string gsAppPath;
        /// <summary>
        /// Holds received characters across InitRxBytes calls until a ']' closes a frame, so a
        /// frame split over several reads is put back together.
        /// </summary>
        private string gsRxString = "";

        /// <summary>
        /// Filled again from the panel's config on each GetMainSettings call and returned from
        /// there.
        /// </summary>
        private MainSettings gstMainSettings = new MainSettings();
        /// <summary>
        /// Created once and rewritten by every GetInterfaceSettings call. Fields that method does
        /// not assign keep the values they had before.
        /// </summary>
        private InterfaceSettings gstInterfaceSettings = new InterfaceSettings(0);

        /// <summary>
        /// Created with the plugin. It owns the device driver, the plugin config and the child
        /// forms, and almost every member here goes through it.
        /// </summary>
        private FormControlPanel formControlPanel = new FormControlPanel();

        /// <summary>
        /// The type resolves to System.Windows.Forms.Timer because only that Timer namespace is
        /// imported. Its Tick is raised on the UI message loop, so the handler can read form
        /// controls directly.
        /// </summary>
        private Timer timerCheckDeviceStatus = new Timer();

        private DockPanel dockPanel;

        /// <summary>
        /// Keeps the last status given to SetDeviceConnectStatus.
        /// </summary>
        private bool gbIsDevicePortConnected = false;
        /// <summary>
        /// Set true by EVNT_IsConnected and false by EVNT_IsDisconnected. It gates the
        /// EVNT_IsNewLimit display.
        /// </summary>
        private bool gbIsDeviceExist = false;


        /// <summary>
        /// Initialize also uses this value as the docked panel's tab text, caption and tooltip.
        /// </summary>
        public string DeviceName
            {
            get { return "СЕ603"; }
            }

        public System.Drawing.Image DevicePicture
            {
            // Takes the first image in the panel's image list. ImageList throws
            // ArgumentOutOfRangeException if the list is empty.
            get { return this.formControlPanel.imageList.Images[0]; }
            }

        public string Description
            {
            get { return "CE603"; }
            }

        public string AuthorName
            {
            get { return "Компания Пример"; }
            }

        public DeviceDriver DeviceDriver
            {
            // The same driver instance whose OnExistNewDeviceEvent Initialize subscribes to.
            get { return this.formControlPanel.deviceDriver; }
            }
        

       

        /// <summary>
        /// Плагин инициализируется при запуске программы
        /// и передаёт свою хост-форму, куда добавляются его управляющие компоненты, 
        /// для текущего контекста приложения
        /// </summary>
        public void Initialize(object MainContainer)
            {
            // Initialize stores the startup folder of the host executable.
            this.gsAppPath = Application.StartupPath;

            this.timerCheckDeviceStatus.Interval = 100;
            this.timerCheckDeviceStatus.Tick += new EventHandler(this.timerCheckDeviceStatus_Tick);
            // The plugin keeps polling from this point until Dispose releases the timer.
            this.timerCheckDeviceStatus.Enabled = true;

            // The host must pass a DockPanel. Any other object makes this cast throw
            // InvalidCastException before the panel is shown.
            this.dockPanel = (DockPanel)MainContainer;
            this.formControlPanel.SetDockContainer(this.dockPanel);
            this.formControlPanel.TabText = DeviceName;
            this.formControlPanel.Text = DeviceName;
            this.formControlPanel.ToolTipText = DeviceName;
            this.formControlPanel.Show(this.dockPanel);


            // Subscribed last, after the panel is docked, so driver events are handled by a panel
            // that is already shown.
            this.formControlPanel.deviceDriver.OnExistNewDeviceEvent += new DeviceDriver.ExistNewDeviceEvent(this.InitNewDeviceEvent);
            }


        public void Closing()
            {
            // Closes only the child forms. The timer, config save and panel close are left to
            // Dispose.
            this.formControlPanel.ClosingChildForms();	// удаление дочерних форм
            }

        /// <summary>
        /// Освобождает ресурсы, занятые управляющими компонентами 
        /// и вызывает "закрытие" плагина при завершении программы
        /// </summary>
        public void Dispose()
            {
            // The polling timer is released first, so it does not tick on the closed panel. The
            // config is saved before the panel is closed.
            this.timerCheckDeviceStatus.Dispose();
            this.formControlPanel.SaveConfig();
            this.formControlPanel.Close();
            }

        public MainSettings GetMainSettings()
            {
            // Settings are taken from the panel's current config, not from the cached field.
            PluginConfig pcfg = this.formControlPanel.pluginConfig;

            this.gstMainSettings = pcfg.mainSettings;
            // The digit count after the point comes from the service-mode form and overrides the
            // value stored in the config.
            this.gstMainSettings.nCountAddDigitAfterPoint = this.formControlPanel.formServiceMode.countAddDigitAfterPoint;

            return this.gstMainSettings;
            }

        public void SetMainSettings(MainSettings mset)
            {
            // The config is read, changed and assigned back through the property before anything
            // is applied.
            PluginConfig pcfg = this.formControlPanel.pluginConfig;

            pcfg.mainSettings = mset;

            this.formControlPanel.pluginConfig = pcfg;

            // The order is store, apply to the device, then persist. Saving comes last so the
            // saved file matches what was applied.
            this.formControlPanel.ApplyDeviceParams();
            this.formControlPanel.SaveConfig();
            }


        /// <summary>
        /// Called by the host when its port connects or drops.
        /// </summary>
        public void SetDeviceConnectStatus(bool connected)
            {
            this.gbIsDevicePortConnected = connected;

            //только при наличии коннекта, иначе - принудительно выключено
            this.formControlPanel.Enabled = connected;
            }

        /// <summary>
        /// Handler for the driver's OnExistNewDeviceEvent. The driver fills gstDeviceParams, the
        /// measure and calibration lists, and the mistake slots before it raises the event, and
        /// each case reads that state.
        /// </summary>
        public void InitNewDeviceEvent(DeviceEvents evnt)
            {
            switch (evnt)
                {
                // Shows the meter info and enables the controls. It also marks the device as
                // present, so EVNT_IsNewLimit is displayed from now on.
                case DeviceEvents.EVNT_IsConnected:
                    // получить описание считанного счетчика, вывожу в панели управления
                    this.formControlPanel.ViewDeviceInfo();
                    //активизировать элементы управления
                    this.formControlPanel.SetControls(true);
                    this.gbIsDeviceExist = true;
                    return;

                // Resets the panel to its idle state and then tells the host through
                // ExchangeError.
                case DeviceEvents.EVNT_IsDisconnected:
                    this.gbIsDeviceExist = false;
                    // в панели управления
                    this.formControlPanel.progressBar_Measure.Value = 0;
                    // иконку запуска из статуса "СТОП"
                    this.formControlPanel.toolStripSplitButton_Exchange.DefaultItem = this.formControlPanel.toolStripMenuItem_Start;
                    this.formControlPanel.toolStripSplitButton_Exchange.Image = this.formControlPanel.toolStripSplitButton_Exchange.DefaultItem.Image;
                    this.formControlPanel.toolStripSplitButton_Exchange.Text = this.formControlPanel.toolStripSplitButton_Exchange.DefaultItem.Text;

                    this.formControlPanel.SetControls(false);
                    this.OnExchangeError();
                    return;

                case DeviceEvents.EVNT_IsNewEvent:
                    // lastEvent holds the code of the latest meter event. The key-click codes are
                    // accepted and ignored, and codes with no case here are ignored too.
                    switch (this.formControlPanel.deviceDriver.gstDeviceParams.lastEvent)
                        {
                        case ((int)MettrologyEvents.EV_KEY_CLICK):     // событие "Нажатие кнопки"
                        case ((int)MettrologyEvents.EV_KEY_CLICK2):    // событие "Нажатие кнопки"
                        case ((int)MettrologyEvents.EV_KEY_CLICK3):    // событие "Нажатие кнопки"

                            break;

                        case ((int)MettrologyEvents.EV_FAULT):         // мгновенная ошибка
                            MessageBox.Show("Неизвестное событие", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;

                        case ((int)MettrologyEvents.EV_FAULT_RETURN):  // мгновенная ошибка после восстановления
                            MessageBox.Show("событие 23");
                            break;
                        }
                    return;

                case DeviceEvents.EVNT_IsNewLimit:
                    // Limits are shown only after a meter has been selected. EVNT_IsDisconnected
                    // clears this flag again.
                    if (this.gbIsDeviceExist)
                        {
                        // The F0 form is updated only if it has been created, which is shown by
                        // its reference not being null.
                        this.formControlPanel.ViewLimit();
                        if (this.formControlPanel.formManagementF0 != null)
                            {
                            this.formControlPanel.formManagementF0.ViewF0freq();
                            }
                        }
                    break;

                // New measures stay in the driver's gvaDeviceMeasureResultArray until the host
                // takes them one by one with GetNewMeasure.
                case DeviceEvents.EVNT_IsNewMeasure:
                    // смена состояния на полный готовности, даже если не сразу сработает таймер
                    this.formControlPanel.progressBar_Measure.Value = this.formControlPanel.progressBar_Measure.Maximum;
                    // вне класса драйвера устройства через интерфейс плагина сообщается об информационном событии
                    // "В массиве драйвера есть N непрочитанных замеров"
                    OnNewMeasure((byte)this.formControlPanel.deviceDriver.gvaDeviceMeasureResultArray.Count);
                    // обнуляю после передачи извне - и статус передачи тоже 
                    this.formControlPanel.progressBar_Measure.Value = 0;

                    //калибровка - индикация непрерываясь десяткой замеров
                    if (this.formControlPanel.formCalibrate != null)
                        {
                        if (this.formControlPanel.formCalibrate.Visible)
                            {
                            // The last measure is copied into a local because ViewMeasure takes it
                            // by ref.
                            DeviceMeasureResult dmr = this.formControlPanel.deviceDriver.GetLastMeasure();
                            this.formControlPanel.formCalibrate.ViewMeasure(ref dmr);
                            }
                        }

                    // вывод сырого значения для отладочных целейx
                    double coef = 0; double uncorrectedHarmonic = 0;
                    
                    int harmonic_No = (int)this.formControlPanel.formServiceMode.numericUpDown_SelectHarmonNum.Value;
                    // The combo box index is cast directly to DeviceMeasureChannel, so the order
                    // of the combo items must match the order of the enum.
                    DeviceMeasureChannel selectedChannel = (DeviceMeasureChannel)this.formControlPanel.formServiceMode.comboBox_SelectChannel.SelectedIndex;
                    // The coefficient and the uncorrected value for the chosen harmonic and
                    // channel come back through out parameters and are shown as text in the
                    // service form.
                    this.formControlPanel.deviceDriver.GetHarmonicCorrection(harmonic_No, selectedChannel, out coef, out uncorrectedHarmonic);

                    this.formControlPanel.formServiceMode.textBox_Coef.Text = coef.ToString();
                    this.formControlPanel.formServiceMode.textBox_Harmon.Text = uncorrectedHarmonic.ToString();
                    break;


                // Empties the driver's calibration coefficient queue from the front. Each
                // coefficient is shown in the service form, and also in the calibration form when
                // that form is visible.
                case DeviceEvents.EVNT_IsNewCalib:
                    
                    //выводим показания режимной карты
                    while (this.formControlPanel.deviceDriver.gvaCalibCoefArray.Count > 0)
                        {
                        CalibStruct calibCoef = this.formControlPanel.deviceDriver.gvaCalibCoefArray[0];
                        // Reading index 0 and then removing it keeps the coefficients in arrival
                        // order. The loop stops when the list is empty, so none is shown twice.
                        this.formControlPanel.deviceDriver.gvaCalibCoefArray.RemoveAt(0);
                        //сервисный режим
                        this.formControlPanel.formServiceMode.ViewCalibCoef(calibCoef.index, calibCoef.value);

                        // вывод сырого значения для отладочных целейx
                        if (this.formControlPanel.formCalibrate != null)
                            {
                            if (this.formControlPanel.formCalibrate.Visible)
                                {
                                // калибровка
                                this.formControlPanel.formCalibrate.ViewCalibCoef(calibCoef.index, calibCoef.value);
                                }
                            }
                        }
                    
                    // Limits and device info are refreshed once, after the whole queue has been
                    // drained.
                    this.formControlPanel.SetDeviceLimitsI();

                    this.formControlPanel.ViewDeviceInfo();
                    break;


                // Checks each of the four mistake slots. Only slots whose IsErrorTimeExist flag is
                // set are reported.
                case DeviceEvents.EVNT_IsNewErrorTime:
                    //Доп. режимы - Конец замера - время достигнутой ошибки
                    for (int i = 0; i < 4; i++)
                        {
                        if (this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].IsErrorTimeExist)
                            {
                            int valueEndTime = this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].EndTimeCount;
                            //при выводе больше не вычитаем время старта 
                            double measuredPower = this.formControlPanel.deviceDriver.GetLastMeasure().daDeviceMeasureMainParam[(int)this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].MeasurePower];

                            if (this.formControlPanel.formAdditionalModes != null)
                                {
                                this.formControlPanel.formAdditionalModes.ViewEndTime(i,
                                                                                      valueEndTime,
                                                                                      measuredPower,
                                                                                      ref this.formControlPanel.deviceDriver.gstDeviceParams);
                                }
                            // The driver's device params are passed by ref, so the host's handler
                            // works on the driver's own field.
                            this.OnNewErrorTime(i, valueEndTime, measuredPower, ref this.formControlPanel.deviceDriver.gstDeviceParams);
                            // The flag is cleared after reporting, so the next EVNT_IsNewErrorTime
                            // does not report this slot again.
                            this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].IsErrorTimeExist = false;
                            }
                        }
                    break;


                // Works the same way as the error-time loop, but for the four slots' calculated
                // mistakes.
                case DeviceEvents.EVNT_IsNewMistake:
                    //Доп. режимы - Рассчитанная погрешность
                    for (int i = 0; i < 4; i++)
                        {
                        if (this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].IsMistakeExist)
                            {
                            string mistakeString = this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].MistakeString;
                            double mistake = this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].MetterMistake;
                            // The slot's measuring time is reset to 0 before the mistake is shown
                            // and raised.
                            this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].TimeMeasure = 0;
                            if (this.formControlPanel.formAdditionalModes != null)
                                {
                                this.formControlPanel.formAdditionalModes.ViewMistake(i, mistakeString, mistake);
                                }
                            this.OnNewMistake(i, mistake);
                            if (this.formControlPanel.formCalibrate != null)
                                {
                                if (this.formControlPanel.formCalibrate.Visible)
                                    {
                                    // калибровка дописывает в конец строки таблицы
                                    this.formControlPanel.formCalibrate.ViewMistake(i, mistakeString);
                                    }
                                }
                            // Clearing the flag last means every view and the host event see the
                            // slot while it is still marked.
                            this.formControlPanel.deviceDriver.gstDeviceParams.mistakeParam[i].IsMistakeExist = false;
                            }
                        }
                    break;


                // Starts the additional-modes timers for the channels in fl_EnergyRun and allows
                // the energy grid to update.
                case DeviceEvents.EVNT_IsEnergyMeasStarted:
                    // Доп. Режимы - Отсчет энергии  
                    this.formControlPanel.formAdditionalModes.StartTimers(this.formControlPanel.deviceDriver.gstDeviceParams.fl_EnergyRun);
                    this.formControlPanel.formAdditionalModes.allowUpdateEnergyGrid = true;
                    break;


                case DeviceEvents.EVNT_IsEnergyMeasStopped:
                    // Доп. Режимы - Отсчет энергии 
                    this.formControlPanel.formAdditionalModes.StopTimers(this.formControlPanel.deviceDriver.gstDeviceParams.fl_EnergyRun);
                    break;


                case DeviceEvents.EVNT_IsEnergyPartOfTime:
                    // Доп. Режимы - Отсчет энергии 
                    if (this.formControlPanel.formAdditionalModes != null)
                        {
                        this.formControlPanel.formAdditionalModes.ViewEnergy(this.formControlPanel.deviceDriver.gstDeviceParams.fl_EnergyRun,
                                                                             this.formControlPanel.deviceDriver.gstDeviceParams.energyArray);
                        }
                    // The host gets the same energyArray that the additional-modes form shows.
                    this.OnNewEnergyMeasure(this.formControlPanel.deviceDriver.gstDeviceParams.energyArray);
                    break;


                case DeviceEvents.EVNT_IsNewEnergyDose:
                    // Доп. Режимы - Отсчет энергии 
                    if (this.formControlPanel.formAdditionalModes != null)
                        {
                        this.formControlPanel.formAdditionalModes.ViewEnergyDoseValue(this.formControlPanel.deviceDriver.gstDeviceParams.dosingEnergyMeasureComponent,
                                                                                      this.formControlPanel.deviceDriver.gstDeviceParams.dosingEnergyValue,
                                                                                      this.formControlPanel.deviceDriver.gstDeviceParams.dosingE);
                        }
                    // The host gets the same component, value and dosingE that the form shows.
                    this.OnNewEnergyDose(this.formControlPanel.deviceDriver.gstDeviceParams.dosingEnergyMeasureComponent,
                                         this.formControlPanel.deviceDriver.gstDeviceParams.dosingEnergyValue,
                                         this.formControlPanel.deviceDriver.gstDeviceParams.dosingE);
                    break;


                case DeviceEvents.EVNT_IsEnergyDosingDone:
                    // Доп. Режимы - Отсчет энергии 
                    if (this.formControlPanel.formAdditionalModes != null)
                        {
                        this.formControlPanel.formAdditionalModes.EnergyDosingDone();
                        }
                    // The host is told that dosing has finished, whether or not the
                    // additional-modes form exists.
                    this.OnEnergyDosingDone();
                    break;


                case DeviceEvents.EVNT_IsNewReduct:   // вывод в панель количества регистров F0
                    if (this.formControlPanel.formManagementF0 != null)
                        {
                        // Only runs if the F0 form has been created.
                        this.formControlPanel.formManagementF0.AddReductToCell();
                        }
                    break;


                // Any other driver event is ignored.
                default:
                    break;
                }
            }




        #region Таймер опроса статуса устройства плагином

        /// <summary>
        /// Таймер опроса статуса плагина и прибора:
        /// - сбор строки для передачи
        /// - запрос изменения csetInterface через событие для разрешения смены по успешному задействованию порта прибором
        /// </summary>
        /// <param name="sender">Объект, инициировавший данное событие</param>
        /// <param name="e">Наследованные параметры от <see cref="EventArgs"/></param>
        private void timerCheckDeviceStatus_Tick(object sender, EventArgs e)
            {
            // An interface change takes priority. In that tick no command is sent, even if one is
            // queued.
            if (this.formControlPanel.IsInterfaceChanged)
                {
                //событие запуска таймера был включен жтключался установкой в форме. т.к. прежде чем сменить на ком-порт
                //необходимо закрыть отсюда же, а @timerCheckDeviceStatus_Tick из формы же не выводится, то устанавливаем из формы
                //признак смены, а из в тике уже дергаем событие смены порта со смежного класса
                this.formControlPanel.IsInterfaceChanged = false;

                this.OnChangeInterface(InterfaceUpdateParameter.iup_AllParameters);
                }
            else if (!this.formControlPanel.deviceDriver.gstExchangeParams.IsWaitAnswer)
                {
                // Runs only while the driver is not waiting for an answer, so at most one driver
                // command is sent per 100 ms tick. If the service form's write-char box is
                // checked, a single 'U' byte is sent in the same tick as well.
                if (this.formControlPanel.deviceDriver.IsCommandExist())
                    {
                    // запрос обмена драйвера устройства для отправы через внешнее устройство
                    this.OnExistCommand(this.formControlPanel.deviceDriver.GetCommand());
                    }
                //обмен с портом вне основного обмена
                if (this.formControlPanel.formServiceMode.checkBox_WritePortChar.Checked)
                    {
                    //в интерфейсе отправки задействован порт
                    this.OnExistCommand(new byte[1] { (byte)'U' });
                    }
                }
            }
        #endregion



        /// <summary>
        /// Метод записи массива байт, принятых от внешнего устройства, в массив драйвера счетчика
        /// </summary>
        /// <param name="b">Массив принятых байт</param>
        public void InitRxBytes(byte[] b)
            {
            // Each byte becomes a char with the same code value, and ']' ends a frame. For
            // example, bytes "[A" followed by bytes "B][C" first buffer "[A", then pass "[AB]" to
            // the driver and keep "[C". An empty array changes nothing.
            for (int i = 0; i < b.Length; i++)
                {
                this.gsRxString += ((char)b[i]).ToString();
                if (b[i] == ']')
                    {
                    // The frame passed to the driver includes its closing ']' and any characters
                    // that came before a '['.
                    this.formControlPanel.deviceDriver.InitRxString(this.gsRxString);
                    this.gsRxString = "";
                    }
                }
            }

        public void ViewTxString(string str)
            {
            // Shows outgoing text in the driver's exchange monitor.
            this.formControlPanel.deviceDriver.AddToExchangeMonitor(str, false);
            }

        public event ChangeInterfaceEvent ChangeInterface;
        /// <summary>
        /// Public so the panel flag path in the timer can raise it. The event is raised only when a
        /// handler is attached.
        /// </summary>
        public void OnChangeInterface(InterfaceUpdateParameter iup)
            {
            if (this.ChangeInterface != null)
                this.ChangeInterface(iup);
            }

        /// <summary>
        /// Builds the interface settings from the config's connection-type index and the driver's
        /// work mode.
        /// </summary>
        public InterfaceSettings GetInterfaceSettings()
            {
            PluginConfig pcfg = this.formControlPanel.pluginConfig;

            // Indices 0 to 2 give conType_1p2w with active phase 1 to 3, so index 1 gives phase 2.
            // Index 3 gives conType_3p4w and index 4 gives conType_3p3w, both with phase 1. Any
            // other index leaves the previous type and phase in place.
            switch (pcfg.conTypeIndex)
                {
                case 0:
                    //1 фаза
                    this.gstInterfaceSettings.eConType = ConnectionType.conType_1p2w;
                    this.gstInterfaceSettings.nActivePhase = 1;
                    break;


                case 1:
                    //2 фаза
                    this.gstInterfaceSettings.eConType = ConnectionType.conType_1p2w;
                    this.gstInterfaceSettings.nActivePhase = 2;
                    break;


                case 2:
                    //3 фаза
                    this.gstInterfaceSettings.eConType = ConnectionType.conType_1p2w;
                    this.gstInterfaceSettings.nActivePhase = 3;
                    break;
                    
                    
                case 3:
                    //полная мощность
                    this.gstInterfaceSettings.eConType = ConnectionType.conType_3p4w;
                    this.gstInterfaceSettings.nActivePhase = 1;
                    break;


                case 4:
                    //оптоинтерфейс
                    this.gstInterfaceSettings.eConType = ConnectionType.conType_3p3w;
                    this.gstInterfaceSettings.nActivePhase = 1;
                    break;
                }

            //заглушки - временно получаем значения из прибора и здесь, т.к. они видны из формы самой её панели управления
            //но эти значения ТО ЖЕ САМОЕ, и изначально полученное через событие тянут основные формы, поэтому 
            //это можно отключть - одну из дух групп настроек
            this.gstInterfaceSettings.bIsHarmonicAnalysis = true;
            this.gstInterfaceSettings.nHarmonicCount = Constant.HARMONIC_COUNT;
            this.gstInterfaceSettings.bIsVectorDiagramm = true;
            this.gstInterfaceSettings.bIsCosFMeasuring = true;
            this.gstInterfaceSettings.bIsSinFMeasuring = true;
            this.gstInterfaceSettings.bIsMultyPowerQMeasuring = true;

            // Indices 0 to 13 and 17 are set to true on every call. This undoes any flags that the
            // work-mode check below cleared on an earlier call.
            this.gstInterfaceSettings.baIsParamExist[0] = true;
            this.gstInterfaceSettings.baIsParamExist[1] = true;
            this.gstInterfaceSettings.baIsParamExist[2] = true;
            this.gstInterfaceSettings.baIsParamExist[3] = true;
            this.gstInterfaceSettings.baIsParamExist[4] = true;
            this.gstInterfaceSettings.baIsParamExist[5] = true;
            this.gstInterfaceSettings.baIsParamExist[6] = true;
            this.gstInterfaceSettings.baIsParamExist[7] = true;
            this.gstInterfaceSettings.baIsParamExist[8] = true;
            this.gstInterfaceSettings.baIsParamExist[9] = true;
            this.gstInterfaceSettings.baIsParamExist[10] = true;
            this.gstInterfaceSettings.baIsParamExist[11] = true;
            this.gstInterfaceSettings.baIsParamExist[12] = true;
            this.gstInterfaceSettings.baIsParamExist[17] = true;

            //расширение инт. уст-ва на ТОУ
            this.gstInterfaceSettings.baIsParamExist[13] = true;   //ток нулевой
            this.gstInterfaceSettings.baIsParamExist[14] = false;  //напр нулевой - нет??
            this.gstInterfaceSettings.baIsParamExist[15] = false;  //несбаланс Q - нет??
            this.gstInterfaceSettings.baIsParamExist[16] = false;  //отношение нулевых Q - нет??

            // если мы на метрологии - вывод не всего подряд, а строго мгвенных 
            if (this.formControlPanel.deviceDriver.geDeviceWorkMode == DeviceWorkMode.mode_CalibrateAngle ||
                this.formControlPanel.deviceDriver.geDeviceWorkMode == DeviceWorkMode.mode_MeasureMistake)
                {
                // мощности нет
                this.gstInterfaceSettings.baIsParamExist[7] = false;
                this.gstInterfaceSettings.baIsParamExist[8] = false;
                this.gstInterfaceSettings.baIsParamExist[9] = false;
                this.gstInterfaceSettings.baIsParamExist[10] = false;
                this.gstInterfaceSettings.baIsParamExist[11] = false;

                //векторной диаграммы нет
                this.gstInterfaceSettings.baIsParamExist[5] = false;  //фаза    
                this.gstInterfaceSettings.baIsParamExist[6] = false;  //угол  

                //гармоники нет
                this.gstInterfaceSettings.baIsParamExist[0] = false;
                this.gstInterfaceSettings.baIsParamExist[4] = false;
                this.gstInterfaceSettings.baIsParamExist[2] = false;
                }

            return this.gstInterfaceSettings;
            }


        /// <summary>
        /// Each On* method raises its event only when a handler is attached. The private ones are
        /// raised from InitNewDeviceEvent.
        /// </summary>
        public event ExchangeErrorEvent ExchangeError;
        private void OnExchangeError()
            {
            if (this.ExchangeError != null)
                this.ExchangeError();
            }


        public event ExistCommandEvent ExistCommand;
        /// <summary>
        /// Raised from the timer tick with either a driver command or the single 'U' byte.
        /// </summary>
        private void OnExistCommand(byte[] TxBytes)
            {
            if (this.ExistCommand != null)
                this.ExistCommand(TxBytes);
            }


        public event NewMeasureEvent NewMeasure;
        /// <summary>
        /// The count is the number of unread measures in the driver's list, cast to byte.
        /// </summary>
        private void OnNewMeasure(byte count)
            {
            if (this.NewMeasure != null)
                this.NewMeasure(count);
            }

        public event NewErrorTimeEvent NewErrorTime;
        /// <summary>
        /// The ref parameter lets host handlers read and change the driver's gstDeviceParams
        /// directly.
        /// </summary>
        private void OnNewErrorTime(int index, int value, double power, ref DeviceParams dp)
            {
            if (this.NewErrorTime != null)
                this.NewErrorTime(index, value, power, ref dp);
            }

        public event NewMistakeEvent NewMistake;
        private void OnNewMistake(int index, double mistakeValue)
            {
            if (this.NewMistake != null)
                this.NewMistake(index, mistakeValue);
            }


        public event NewEnergyEvent NewEnergyMeasure;
        private void OnNewEnergyMeasure(double[,] energies)
            {
            if (this.NewEnergyMeasure != null)
                this.NewEnergyMeasure(energies);
            }

        public event NewEnergyDoseEvent NewEnergyDose;
        private void OnNewEnergyDose(DeviceMeasureParam measureParam, double dosingValue, double dosingE)
            {
            if (this.NewEnergyDose != null)
                this.NewEnergyDose(measureParam, dosingValue, dosingE);
            }

        public event EnergyDosingDoneEvent EnergyDosingDone;
        private void OnEnergyDosingDone()
            {
            if (this.EnergyDosingDone != null)
                this.EnergyDosingDone();
            }


        /// <summary>
        /// Takes the oldest unread measure first. The host can call it repeatedly after NewMeasure
        /// until it returns false.
        /// </summary>
        public bool GetNewMeasure(ref DeviceMeasureResult dmr)
            {
            if (this.formControlPanel.deviceDriver.gvaDeviceMeasureResultArray.Count > 0)
                {
                // чтение 
                dmr = this.formControlPanel.deviceDriver.gvaDeviceMeasureResultArray[0];

                // удаление из массива
                this.formControlPanel.deviceDriver.gvaDeviceMeasureResultArray.RemoveAt(0);

                // The measure is removed after it is read, so each one is handed out only once.
                return true;
                }
            // With an empty list, dmr is left as the caller passed it.
            return false;
            }

        }
    }
