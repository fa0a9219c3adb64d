/*
 * Serializable bundle of plugin settings: main settings, connection and channel indexes, measure
 * timing, and separate groups for the mistake, energy and dosing modes. As a struct it is copied
 * on assignment, but its array fields are references, so copies share the same arrays, which stay
 * null until assigned.
 */
using System;
using CE60x.Defines;

namespace CE603.Plugin
{
    /// <summary>
    /// Сериализованный в xml файл структура плагина
    /// </summary>
    [Serializable]
    public struct PluginConfig
    {
        /// <summary>
        /// Главные настройки
        /// </summary>
        public MainSettings mainSettings;

        public Byte conTypeIndex;
        public Byte mesChannelIndex;

        public Int32 timeMeasureValue;
        public Boolean autoLimSelect;

        public bool setLimHandAll;

        #region mistake
        public Int32 mistake_TimeMeasure;
        public Int32 mistake_ActiveGroup;
        public bool[] mistake_SelectedInput;
        public String[] mistake_Front;
        public String[] mistake_Delimeter;
        public String[] mistake_MetterReduct;
        public String[] mistake_EnergyType;
        #endregion

        #region energy
        public Int32 energy_ActiveGroup;
        public Int32 energy_Duplication;

        public Boolean[] energy_SelectedInput;
        public String[] energy_Front;
        public String[] energy_Delimeter;
        #endregion

        #region  dosing
        public int dosing_mode;
        public int dosing_powerType;
        /// <summary>
        /// The dosing energy value is stored as text, so whoever reads it must parse it.
        /// </summary>
        public String dosing_energyValue;
        #endregion
    }
}
