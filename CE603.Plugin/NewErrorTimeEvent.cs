using CE603_Plugin.Defines;

namespace CE603.Plugin
{
    /// <summary>
    /// Событие при ошибке и истеченния таймера
    /// </summary>
    /// <param name="index">Установленный таймер</param>
    /// <param name="value">Таймер который истек</param>
    /// <param name="power">Мощность</param>
    /// <param name="dp">Настройки прибора</param>
    public delegate void NewErrorTimeEvent(int index, int value, double power, ref DeviceParams dp);
}
