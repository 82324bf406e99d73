using System;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.LocusEntities;
using DataAccessBase;
using LISDataAccess.Enums;
using LISDataAccess.Entities.SampleEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using System.Collections.ObjectModel;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Элемент рабочего списка (одна строка назначения)
    /// </summary>
    public class SingleWorklistItem : BarcodableEntity, IPersonData, ISampleComments, ICommentable, ICommentableEx
    {
        private DirectiveLineStatus _status;
        private bool _isHighlighted = false;
        private string _resultDisplayValue;
        private string _resultTestName;
        private bool _isProcessing;
        private readonly CommentableWrapper _wrapper;

        /// <summary>
        /// The comment wrapper is created in the constructor because Comments and CommentsCount
        /// delegate to it and are never backed by fields of their own.
        /// </summary>
        public SingleWorklistItem()
        {
            _wrapper = new CommentableWrapper(this);
        }

        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData00 { get; set; }

        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData01 { get; set; }

        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData02 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData03 { get; set; }

        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData04 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData05 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData06 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData07 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData08 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData09 { get; set; }
        
        /// <summary>
        /// Доп. поле заказа
        /// </summary>
        public string AdditionalData10 { get; set; }

        /// <summary>
        /// Полное название биоматериала (с уточнением)
        /// </summary>
        public String BiomaterialFullName
        {
            get
            {
                // Appends the clarification in parentheses only when it is present, for example
                // "Blood (venous)"; otherwise the bare name is returned, which may itself be null.
                return string.IsNullOrEmpty(BiomaterialTypeComment)
                    ? BiomaterialName
                    : string.Format("{0} ({1})", BiomaterialName, BiomaterialTypeComment);
            }
        }

        /// <summary>
        /// Название биоматериал
        /// </summary>
        public String BiomaterialName { get; set; }

        /// <summary>
        /// Уточнение к типу образца
        /// </summary>
        public String BiomaterialTypeComment { get; set; }

        /// <summary>
        /// Идентификатор типа биоматериала
        /// </summary>
        public Int64 IdBiomaterialType { get; set; }

        /// <summary>
        /// Коментарии
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get => _wrapper.Comments;
            set
            {
                _wrapper.Comments = value;
                // Raises a change notification for a new collection instance only; items added to
                // the existing collection do not pass through this setter.
                OnPropertyChanged(o => Comments);
            }
        }

        /// <summary>
        /// Количество комментариев
        /// </summary>
        public int CommentsCount
        {
            get => _wrapper.CommentsCount;
            set => _wrapper.CommentsCount = value;
        }

        /// <summary>
        /// Подразделение заказчика
        /// </summary>
        public string CustomerDepartment { get; set; }
        
        /// <summary>
        /// День сдачи (в днях после сбора всех проб)
        /// </summary>
        public int DaysAfterSampling
        {
            // Whole days elapsed since sampling, truncated toward zero: 1.9 days gives 1. A
            // sampling time in the future gives zero or a negative value. The value depends on the
            // current clock and raises no change notification.
            get { return (int)(DateTime.Now - SamplingTime).TotalDays; }
        }
        
        /// <summary>
        /// Категория оборудования
        /// </summary>
        public DirlineDevicability Devicability { get; set; }
        
        /// <summary>
        /// Имя пациента
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Идентификатор направления
        /// </summary>
        public Int64 IdDirective { get; set; }

        /// <summary>
        /// Идентификатор пробирки
        /// </summary>
        public Int64 IdSample { get; set; }

        /// <summary>
        /// Является ли исследование цитрошным
        /// </summary>
        public Boolean IsCito { get; set; }

        /// <summary>
        /// Взятия пробирки, обработка которой влияет на выполнение всех резульатов в строке(взята ранее/позже)
        /// </summary>
        public Boolean IsDifferentSamplingTime { get; set; }

        /// <summary>
        /// Подсвечен ли участок
        /// </summary>
        /// <remarks>
        /// Нужно для подсветки строк, которые соответствуют выбранному устройству
        /// </remarks>
        public Boolean IsHighlighted
        {
            get { return _isHighlighted; }
            set
            {
                _isHighlighted = value;
                OnPropertyChanged(o => IsHighlighted);
            }
        }
        /// <summary>
        /// Загружен ли результат в базу
        /// </summary>
        public Boolean IsLoaded { get; set; }

        /// <summary>
        /// Результат загружается в базу
        /// </summary>
        public Boolean IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                _isProcessing = value;
                OnPropertyChanged(o => IsProcessing);
            }
        }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Название методики, по которой будет выполняться исследование
        /// </summary>
        public String MethodName { get; set; }

        /// <summary>
        /// ФИО пациента
        /// </summary>
        public String PatientName
        {
            // Both name properties are computed from the name parts on every read and raise no
            // change notification when those parts change.
            get { return EntitiesExtendHelpers.FullInfo(this); }
        }

        /// <summary>
        /// ФИО пациента
        /// </summary>
        public String PatientNameShort
        {
            get { return EntitiesExtendHelpers.ShortName(this); }
        }

        /// <summary>
        /// Ид. карты пациента
        /// </summary>
        public string PatientNumber { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic { get; set; }

        /// <summary>
        /// Категория оплаты
        /// </summary>
        public string PaymentCategory { get; set; }

        /// <summary>
        /// Название исследования
        /// </summary>
        public String ResearchName { get; set; }

        /// <summary>
        /// Строковое предсталение результата
        /// </summary>
        public string ResultDisplayValue
        {
            get { return _resultDisplayValue; }
            set { _resultDisplayValue = value; OnPropertyChanged(o => ResultDisplayValue); }
        }

        /// <summary>
        /// Название теста резульатта
        /// </summary>
        public string ResultTestName
        {
            get { return _resultTestName; }
            set { _resultTestName = value; OnPropertyChanged(o => ResultTestName); }
        }

        /// <summary>
        /// Время взятия пробирки
        /// </summary>
        public DateTime SamplingTime { get; set; }

        /// <summary>
        /// Время взятия пробирки (только дата)
        /// </summary>
        public string SamplingTimeShort
        {
            get
            {
                // The time is shown alongside the date only when this line's sampling time differs
                // from the others; the date-only form keeps the common case compact. Both forms
                // use the current culture.
                return IsDifferentSamplingTime ?
                    string.Format("{0} {1}", SamplingTime.ToShortDateString(), SamplingTime.ToShortTimeString()) :
                    SamplingTime.ToShortDateString();
            }
        }

        /// <summary>
        /// Внешний код направления, если направление пришло из ПачкаСанбак
        /// </summary>
        public Int64? SanbacObjectId { get; set; }

        /// <summary>
        /// Внешнее имя направления, если направление пришло из ПачкаСанбак
        /// </summary>
        public string SanbacObjectName { get; set; }

        /// <summary>
        /// Внешний путь направления, если направление пришло из ПачкаСанбак
        /// </summary>
        public string SanbacObjectPath { get; set; }

        /// <summary>
        /// Текущий статус
        /// </summary>
        public DirectiveLineStatus Status
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged(o => Status); }
        }
    }
}
