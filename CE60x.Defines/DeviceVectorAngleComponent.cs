namespace CE60x.Defines
{
	/// <summary>
	/// Indexes vector angles; vector_count (12) sets the rows of the harmonic vector-angle array.
	/// </summary>
	public enum DeviceVectorAngleComponent
	{
		vector_U1 = 0,
		vector_U2,
		vector_U3,
		vector_I1,
		vector_I2,
		vector_I3,
		vector_U12,
		vector_U23,
		vector_U31,
		vector_U21,
		vector_U32,
		vector_U13,
		vector_count
	}
}
