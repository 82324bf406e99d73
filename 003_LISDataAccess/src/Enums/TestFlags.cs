namespace LISDataAccess.Enums
{
    using System;

    /// <summary>Флаги теста</summary>
    /// <seealso cref="System.Enum" />
    [Flags]
    public enum TestFlags
    {
        /// <summary>Калибратор</summary>
        /// <remarks>Результаты обрабатываються в QC анализаторе</remarks>
        Calibrator = 0b00000001
    }
}
