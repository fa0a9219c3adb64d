namespace CE603.Plugin
{
    /// <summary>
    /// Событие- приходящее после кадра "Выдача энергии".
    /// </summary>
    public delegate void EnergyDosingDoneEvent();
}
