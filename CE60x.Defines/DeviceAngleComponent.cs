/*
 * Indexes angle pairs between voltage and current vectors; angle_count (39) sets the row count of
 * the harmonic angle array in DeviceMeasureResult.
 */
namespace CE60x.Defines
{
	public enum DeviceAngleComponent
	{
		angle_U1_U2 = 0,
		angle_U2_U3,
		angle_U3_U1,
		angle_I1_I2,
		angle_I2_I3,
		angle_I3_I1,

		/// <summary>
		/// Phase voltage to current angles start at index 6, in blocks of three per voltage.
		/// </summary>
		angle_U1_I1,
		angle_U1_I2,
		angle_U1_I3,

		angle_U2_I1,
		angle_U2_I2,
		angle_U2_I3,

		angle_U3_I1,
		angle_U3_I2,
		angle_U3_I3,

		angle_U12_I1,
		angle_U12_I2,
		angle_U12_I3,
		angle_U23_I1,
		angle_U23_I2,
		angle_U23_I3,
		angle_U31_I1,
		angle_U31_I2,
		angle_U31_I3,

		angle_U12_U23,
		angle_U23_U31,
		angle_U31_U12,

		angle_U21_I1,
		angle_U21_I2,
		angle_U21_I3,
		angle_U32_I1,
		angle_U32_I2,
		angle_U32_I3,
		angle_U13_I1,
		angle_U13_I2,
		angle_U13_I3,

		angle_U13_U32,
		angle_U32_U21,
		angle_U21_U13,

		angle_count
	} 
}
