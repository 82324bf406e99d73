/*
 * Сущность драйверной связки этого клиент лиса. Содержит информацию об связке для Тестов в драйверах с разным ID.
 * 
 * Атрибуты:
 *   IdDriverSomething - ID теста драйвера
 *   Id - идентификатор.
 *   Code - код заимстованного теста драйвера.
 *   Test - тест из нашего лиса.
 *   Method - метод из нашего лиса.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using System.ComponentModel;

    using LISDataAccess.Entities.MethodEntities;
    using LISDataAccess.Entities.TestEntities;

    /// <summary>
    /// Сущность драйверной связки. Содержит информацию об связке для Тестов в драйверах с разным ID.
    ///  </summary>
    public class DriverTestCollationEntity : DriverCollactionEntityWithDevice
    {
        private TestList test;

        private MethodList method;

        /// <summary>
        /// Unlike Test and Method, Settings raises no change notification.
        /// </summary>
        public string Settings { get; set; }
        /// <summary>
        /// Gets or sets тест из нашего лиса.
        /// </summary>
        public TestList Test
        {
            get { return test; }
            set
            {
                test = value;
                OnPropertyChanged(o=>Test);
            }
        }

        public MethodList Method
        {
            get => method;
            set
            {
                method = value;
                OnPropertyChanged(o=>Method);
            }
        }

        private bool attached;
        /// <summary>
        /// The guard makes repeated calls subscribe only once. Only the first handler is ever
        /// attached, and there is no matching detach.
        /// </summary>
        public void AttachPropertyChanched(PropertyChangedEventHandler handler)
        {
            if (!attached)
            {
                attached = true;
                PropertyChanged += handler;
            }
        }
    }
}
