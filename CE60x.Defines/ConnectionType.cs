namespace CE60x.Defines
{
	/// <summary>
	/// Тип конфигурации сети
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// Network configuration: phases and wires, e.g. 3p4w is three phases, four wires.
		/// </summary>
		conType_1p2w ,
		conType_3p3w,
		conType_3p4w
	}
}
