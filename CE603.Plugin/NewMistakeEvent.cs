namespace CE603.Plugin
{
    /// <summary>
    /// Событие для передачи значения расхождения в форму
    /// </summary>
    /// <param name="index">номер группы, в которой производилось вычисления</param>
    /// <param name="mistakeValue">Рассчитанное расхождение</param>
    public delegate void NewMistakeEvent(int index, double mistakeValue);
}
