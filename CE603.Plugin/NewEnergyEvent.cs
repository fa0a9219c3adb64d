namespace CE603.Plugin
{
    /// <summary>
    /// Событие, для приема накопленной энергии.
    /// </summary>
    public delegate void NewEnergyEvent(double[,] energies);
}
