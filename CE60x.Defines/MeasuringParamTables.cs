/*
 * Lists the measurement tables with their captions; EnumToStrConverter.GetString returns a
 * member's EnumStr text, and table_count (19) ends the list.
 */
namespace CE60x.Defines
{
	public enum MeasuringParamTables
	{
		[EnumStr("Среднекв. значение Uф")]
		table_Urms = 0,
		[EnumStr("Среднекв. значение Uл")]
		table_Ulinear,
		[EnumStr("Средневыпр. значение U")]
		table_Umiddle,
		[EnumStr("Среднекв. значение I")]
		table_Irms,
		[EnumStr("Средневыпр. значение I")]
		table_Imiddle,
		[EnumStr("Активная мощность P")]
		table_PowerP,
		[EnumStr("Полная мощность S")]
		table_PowerS,
		/// <summary>
		/// Indices 7 to 13 are the power Q tables, one for each calculation method.
		/// </summary>
		[EnumStr("Геометрич. метод Q")]
		table_PowerQgeom,
		[EnumStr("Перекрестное включ. Q")]
		table_PowerQpervkl,
		[EnumStr("Метод сдвига на 1/4 Q")]
		table_PowerQsdv1_4,
		[EnumStr("Метод сдвига интегр. Q")]
		table_PowerQsdvint,
		[EnumStr("Метод с иск. нул. т. Q")]
		table_PowerQnull,
		[EnumStr("Мощность 1-й гарм. Q")]
		table_PowerQh1harm,
		[EnumStr("Сумма мощностей гарм. Q")]
		table_PowerQharm,
		/// <summary>
		/// Angle tables take indices 14 to 17, and network quality follows at 18.
		/// </summary>
		[EnumStr("Углы первой гармоники")]
		table_Angle_UI,
		[EnumStr("Углы Uф^Uф")]
		table_Angle_UU,
		[EnumStr("Углы Iф^Iф")]
		table_Angle_II,
		[EnumStr("Углы Uл^Uл")]
		table_Angle_UUl,
		[EnumStr("Параметры несимметрии")]
		table_NetQuality,
		[EnumStr("")]
		table_count
	}
}
