namespace SE600_StructsAccess
{
    /// <summary>
    /// Индексы полей таблицы коэффициентов прибора (FRAM): индекс передаётся командами CR/CW
    /// двумя hex-цифрами.
    /// </summary>
    public static class SE603FramField
    {
        public static int fF() { return 0; }
        public static int FM_WINDOWS_IN_SECOND() { return 1; }
        public static int FM_ISP() { return 2; }
        public static int FM_Tg_UI1() { return 3; }
        public static int FM_Tg_UI2() { return 4; }
        public static int FM_Tg_UI3() { return 5; }
        public static int FM_Tg_UI1n() { return 6; }
        public static int FM_Tg_UI2n() { return 7; }
        public static int FM_Tg_UI3n() { return 8; }

        // количество полей таблицы коэффициентов
        public static byte ucSizeOfFramData() { return 65; }
    }
}
