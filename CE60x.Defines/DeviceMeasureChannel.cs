/*
 * Six measuring channels; channel_count (6) sets the rows of the harmonic amplitude array.
 */
namespace CE60x.Defines
{
	public enum DeviceMeasureChannel
	{
		channel_U1 = 0,
		channel_U2,
		channel_U3,
		channel_I1,
		channel_I2,
		channel_I3,
		channel_count // Неиспользуемый канал
	}
}
