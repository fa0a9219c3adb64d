/*
 * Harmonic display mode; MainSettings keeps the selected value in eHarmonicView.
 */
namespace CE60x.Defines
{
	public enum HarmonicViewMode
	{
		harmonic_ABS,
		harmonic_RMS,
	}
}
