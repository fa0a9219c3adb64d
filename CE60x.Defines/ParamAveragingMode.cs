/*
 * Averaging mode; MainSettings keeps the selected value in eAveragingMode.
 */
namespace CE60x.Defines
{
	public enum ParamAveragingMode
	{
		averaging_Mean,
		averaging_RMS,
	}
}
