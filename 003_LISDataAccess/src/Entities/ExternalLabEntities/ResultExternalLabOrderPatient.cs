/*
 * Pairs a patient with the samples that belong to them in an external lab order result. The sample
 * collection is created once in the constructor and can be replaced only inside the class, so
 * callers fill it in place and bindings keep the same instance.
 */
using System.Collections.ObjectModel;

using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PersonEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Регистрационная проба лабораторного исследования для экспорта
    /// </summary>
    public class ResultExternalLabOrderPatient : NotifyPropertyChanged
    {
        #region Patient

        /// <summary>
        /// Пациент
        /// </summary>
        public PersonMini Patient { get; set; }

        #endregion Patient

        #region Samples

        /// <summary>
        /// Пробы
        /// </summary>
        public ObservableCollection<ResultExternalLabOrderSample> Samples { get; private set; }

        #endregion Samples

        /// <summary>
        /// .ctor
        /// </summary>
        public ResultExternalLabOrderPatient()
        {
            this.Samples = new ObservableCollection<ResultExternalLabOrderSample>();
        }
    }
}
