namespace CE60x.Defines
{
	/// <summary>
	/// Result buffers, each sized by the count member of its index enum; harmonic arrays use
	/// harmonicCount as the second dimension.
	/// </summary>
	public struct DeviceMeasureResult
	{
		public double[] daDeviceMeasureMainParam;
		public double[] daDeviceMeasureNetworkQualityParam;
		public double[,] daaDeviceMeasureHarmonicAmplitudeValue;									//!< Гармоники амплитуды является массивом <канал,номер гармоники>
		public double[,] daaDeviceMeasureHarmonicVectorAngleValue;								//!< Гармоники углов векторной диаграммы мощностей, является массивом <углы,номер гармоники>
		public double[,] daaDeviceMeasureHarmonicAngleValue;										//!< Гармоники углов векторной диаграммы мощностей, является массивом <углы,номер гармоники>
		public double[,] daaDeviceMeasureHarmonicPowerP;											//!< Гармоники мощности P, является массивом <номер соединения, номер гармоники>
		public double[,] daaDeviceMeasureHarmonicPowerQ;											//!< Гармоники мощности Q, является массивом <номер соединения, номер гармоники>
		
		/// <summary>
		/// harmonicCount must be non-negative; zero gives empty harmonic rows.
		/// </summary>
		public DeviceMeasureResult(int harmonicCount)
		{
			daDeviceMeasureMainParam = new double[(int)DeviceMeasureParam.meas_count];
			daDeviceMeasureNetworkQualityParam = new double[(int)NetworkQualityParam.nqlt_count];
			daaDeviceMeasureHarmonicAmplitudeValue = new double[(int)DeviceMeasureChannel.channel_count, harmonicCount];
			daaDeviceMeasureHarmonicVectorAngleValue = new double[(int)DeviceVectorAngleComponent.vector_count, harmonicCount];
			daaDeviceMeasureHarmonicAngleValue = new double[(int)DeviceAngleComponent.angle_count, harmonicCount];
			// Three rows of per-connection harmonic power, fixed at 3 rather than taken from an
			// enum.
			daaDeviceMeasureHarmonicPowerP = new double[3, harmonicCount];
			daaDeviceMeasureHarmonicPowerQ = new double[3, harmonicCount];
		}
	}
}
