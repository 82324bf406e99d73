using System.Collections.ObjectModel;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.Base;
using DataAccessBase;
using LISDataAccess.Entities.SampleEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    /// <summary>
    /// Образец для приемки
    /// </summary>
    public class RecievingSample : Sample, ICommentableEx
    {
        #region Поля и свойства
        /// <summary>
        /// Пациент
        /// </summary>
        public PersonMini Patient
        {
            get;
            set;
        }

        /// <summary>
        /// Строки направления
        /// </summary>
        public ObservableCollection<DirectiveLine> DirectiveLines { get; set; }

        /// <summary>
        /// Фамилия пациента
        /// </summary>
        public string LastName
        {
            get;
            set;
        }

        /// <summary>
        /// Название типа биоматериала
        /// </summary>
        public string BiomaterialTypeName
        {
            get;
            set;
        }

        /// <summary>
        /// Дополнительные данные 00
        /// </summary>
        public string AdditionalData00 
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 01
        /// </summary>
        public string AdditionalData01
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 02
        /// </summary>
        public string AdditionalData02
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 03
        /// </summary>
        public string AdditionalData03
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 04
        /// </summary>
        public string AdditionalData04
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 05
        /// </summary>
        public string AdditionalData05
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 06
        /// </summary>
        public string AdditionalData06 
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 07
        /// </summary>
        public string AdditionalData07
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 08
        /// </summary>
        public string AdditionalData08
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 09
        /// </summary>
        public string AdditionalData09
        {
            get; set;
        }

        /// <summary>
        /// Дополнительные данные 10
        /// </summary>
        public string AdditionalData10
        {
            get; set;
        }
        /// <summary>
        /// The value is stored as given and is never recomputed from the comments. A change
        /// notification is raised on every set, even when the value is equal.
        /// </summary>
        private int _commentsCount;
        /// <summary>
        /// Количество(прямые + на уровне типа биоматериала) комментариев образца
        /// </summary>
        public int CommentsCount
        {
            get
            {
                return _commentsCount;
            }
            set
            {
                _commentsCount = value;
                OnPropertyChanged(o => CommentsCount);
            }
        }

        #endregion
    }
}
