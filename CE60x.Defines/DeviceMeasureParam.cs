/*
 * Indexes the main measured values; meas_count (52) sets the length of daDeviceMeasureMainParam in
 * DeviceMeasureResult.
 */
namespace CE60x.Defines
{
	public enum DeviceMeasureParam
	{
		meas_Frq = 0,
		meas_UL1,
		meas_UL2,
		meas_UL3,
		meas_U1,
		meas_U2,
		meas_U3,
		meas_UM1,
		meas_UM2,
		meas_UM3,
		meas_I1,
		meas_I2,
		meas_I3,
		meas_IM1,
		meas_IM2,
		meas_IM3,
		/// <summary>
		/// From here each power group lists phases 1 to 3 and then its E entry, so group offsets
		/// step by four.
		/// </summary>
		meas_P1,
		meas_P2,
		meas_P3,
		meas_PE,
		meas_QPV1,
		meas_QPV2,
		meas_QPV3,
		meas_QPVE,
		meas_QPIF1,
		meas_QPIF2,
		meas_QPIF3,
		meas_QPIFE,
		meas_QD1,
		meas_QD2,
		meas_QD3,
		meas_QDE,
		meas_QNT1,
		meas_QNT2,
		meas_QNT3,
		meas_QNTE,
		meas_Q1H1,
		meas_Q2H1,
		meas_Q3H1,
		meas_QEH1,
		meas_QHARM1,
		meas_QHARM2,
		meas_QHARM3,
		meas_QHARME,
		meas_QDINT1,
		meas_QDINT2,
		meas_QDINT3,
		meas_QDINTE,
		meas_S1,
		meas_S2,
		meas_S3,
		meas_SE,

		meas_count
	}
}
