/*
 * Scope of an interface refresh: every parameter, or only the working phase.
 */
namespace CE60x.Defines
{
	public enum InterfaceUpdateParameter
	{
		iup_AllParameters,
		iup_WorkPhase,
	}
}
