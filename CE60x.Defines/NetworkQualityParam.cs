/*
 * Indexes network quality values; nqlt_count (19) sizes both the quality array in
 * DeviceMeasureResult and InterfaceSettings.baIsParamExist, so their indices match.
 */
namespace CE60x.Defines
{
	public enum NetworkQualityParam
	{
		nqlt_PowerCoef_P = 0,
		nqlt_PowerCoef_QPV,
		nqlt_PowerCoef_QPIF,
		nqlt_PowerCoef_QD,
		nqlt_PowerCoef_QNT,
		nqlt_PowerCoef_QH1,
		nqlt_PowerCoef_QHARM,
		nqlt_PowerCoef_QDINT,

		nqlt_NonSinCoef_UA,
		nqlt_NonSinCoef_UB,
		nqlt_NonSinCoef_UC,
		
		nqlt_NonSinCoef_IA,
		nqlt_NonSinCoef_IB,
		nqlt_NonSinCoef_IC,
		
		nqlt_NonSinCoef_U0,
		nqlt_NonSinCoef_U1,
		nqlt_NonSinCoef_U2,
		
		nqlt_NonSinCoef_K0U,
		nqlt_NonSinCoef_K2U,
		
		nqlt_count
	}
}
