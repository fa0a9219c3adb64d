using CE60x.Defines;

namespace CE603.Plugin
{
    /// <summary>
    /// Событие для полученини значений дозы
    /// </summary>
    /// <param name="measureParam">Полученый из опроса ConstMeasure параметр активное\реактивное\полная </param>
    /// <param name="dosingValue">Введенное в счетчик значение дозы</param>
    /// <param name="dosingE">Введенное в счетчик значение энергии</param>
    public delegate void NewEnergyDoseEvent(DeviceMeasureParam measureParam, double dosingValue, double dosingE);
}
