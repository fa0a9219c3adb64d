/*
 * Serializable value type that groups the application settings: port choice and baud rate,
 * parameter visibility, averaging and harmonic view modes, and per-channel display state for U1–U3
 * and I1–I3. That state covers monitor flags, active tabs, selected parameter and angle, and
 * vector visibility. The six per-channel groups follow the U1..I3 order of DeviceMeasureChannel.
 */
using System;
using System.Xml.Serialization;

namespace CE60x.Defines
{
	[Serializable]
	public struct MainSettings
	{
		public int nSourcePortList;
		public string sPortNumber;
		public int nPortBaudRate;
		/// <summary>
		/// This is the only reference field, so copies of the struct share one array, and a default
		/// instance holds null here until it is assigned.
		/// </summary>
		public bool[] baMeasureParamVisible;
		public ParamAveragingMode eAveragingMode;
		public HarmonicViewMode eHarmonicView;

		public bool measureMonitor_U1;
		public bool measureMonitor_U2;
		public bool measureMonitor_U3;
		public bool measureMonitor_I1;
		public bool measureMonitor_I2;
		public bool measureMonitor_I3;

		public bool useTechLimits;

		public int channelU1_ActiveTab;
		public int channelU2_ActiveTab;
		public int channelU3_ActiveTab;
		public int channelI1_ActiveTab;
		public int channelI2_ActiveTab;
		public int channelI3_ActiveTab;

		public int channelU1_SelectedParam;
		public int channelU2_SelectedParam;
		public int channelU3_SelectedParam;
		public int channelI1_SelectedParam;
		public int channelI2_SelectedParam;
		public int channelI3_SelectedParam;

		public int channelU1_SelectedAngle;
		public int channelU2_SelectedAngle;
		public int channelU3_SelectedAngle;
		public int channelI1_SelectedAngle;
		public int channelI2_SelectedAngle;
		public int channelI3_SelectedAngle;

		public bool autoRefreshVectorDiagramm;
		public bool autoRefreshSignalForms;
		public bool vectorU1_Visible;
		public bool vectorU2_Visible;
		public bool vectorU3_Visible;
		public bool vectorI1_Visible;
		public bool vectorI2_Visible;
		public bool vectorI3_Visible;

		public int nCountAddDigitAfterPoint;
	}
}
