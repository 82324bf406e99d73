using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Заказ в пробирке для внешней лаборатории
    /// </summary>
    public class SampleOrder : NotifyPropertyChanged
    {
        #region IdSample

        /// <summary>
        /// ID Sample
        /// </summary>
        public long IdSample { get; set; }

        #endregion

        #region IdResearch

        /// <summary>
        /// ID Research
        /// </summary>
        public long IdResearch { get; set; }

        #endregion

        #region IdMethod

        /// <summary>
        /// ID Method
        /// </summary>
        public long IdMethod { get; set; }

        #endregion

        #region ResearchName

        /// <summary>
        /// Research Name
        /// </summary>
        public string ResearchName { get; set; }

        #endregion

        #region MethodName

        /// <summary>
        /// Method Name
        /// </summary>
        public string MethodName { get; set; }

        #endregion

        #region Barcode

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode { get; set; }

        #endregion

        #region IsSelected

        private bool isSelected;
        /// <summary>
        /// Выбранность
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    this.OnPropertyChanged(o => this.IsSelected);
                }
            }
        }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public SampleOrder()
        {
            // A new order starts selected, so a whole tube is ordered unless the user unticks it.
            this.IsSelected = true;
        }
    }
}
