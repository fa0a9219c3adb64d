namespace CE60x.Defines
{
	/// <summary>
	/// A struct cannot have a parameterless constructor here, so the int argument only selects this
	/// initializing overload and is ignored.
	/// </summary>
	public struct InterfaceSettings
	{		
		public ConnectionType eConType;
		public int nActivePhase; // Выбранная в интерфейсе фаза (1...ncElem)
		public bool bIsHarmonicAnalysis; // Выполняем ли гарм. анализ в интерфесе
		public int nHarmonicCount;
		public bool bIsVectorDiagramm;
		public bool bIsCosFMeasuring;
		public bool bIsSinFMeasuring;
		public bool bIsMultyPowerQMeasuring;
		public bool[] baIsParamExist;

		public InterfaceSettings(int param)
		{
			eConType = ConnectionType.conType_3p4w;
			nActivePhase = 1;
			bIsHarmonicAnalysis = false; // Выполняем ли гарм. анализ в интерфесе

			nHarmonicCount = 40;
			bIsVectorDiagramm = false;
			bIsCosFMeasuring = false;
			bIsSinFMeasuring = false;
			bIsMultyPowerQMeasuring = false;
			// One flag per network quality index, sized by nqlt_count so it tracks that enum.
			baIsParamExist = new bool[(int)NetworkQualityParam.nqlt_count];
		}
	}
}
