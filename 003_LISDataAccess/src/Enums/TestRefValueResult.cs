namespace LISDataAccess.Enums
{
    using System.ComponentModel;

    using LISDataAccess.Converters;

    [TypeConverter(typeof(TestRefValueResultEnumConverter))]
    public enum TestRefValueResult
    {
        /// <summary>
        /// Ordered from low to high around Normal; FarLeft and FarRight were appended later in
        /// value, so numeric order is not range order.
        /// </summary>
        OutLeft = 0, //"Сильно ниже нормы
        CriticalLeft = 1, // Значительно ниже нормы
        Normal = 2, //"В норме
        CriticalRight = 3, // Значительно выше нормы
        OutRight = 4, // Сильно выше нормы 
        NotNormal = 5, // Норма не установлена
        Unknown = 6,
        FarLeft = 7, // Значение в диаметральной зоне нормы относительно 
        FarRight = 8 // границ нормы - несколько ниже (выше)
    }
}
