namespace LISDataAccess.Entities.PersonEntities
{
    //Представление для пациента, основанное на динамическом SQL запросе, возвращает данные + количество результатов исследований пациента
    public class DynamicPersonList : PersonList
    {
        /// <summary>
        /// This is the number of research results for the patient, as returned by the query.
        /// </summary>
        public int ResultsCount
        {
            get;
            set;
        }
    }
}
