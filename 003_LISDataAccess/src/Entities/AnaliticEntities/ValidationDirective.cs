/*
 * Holds one directive under result validation together with its result lines, and keeps its
 * Changed flag in step with those lines. Assigning Results detaches the handlers from the old
 * collection and its items, then attaches them to the new one. OnResultsCollectionChanged keeps
 * the per-item subscriptions current as lines are added, removed or replaced. Whenever a line
 * reports a change to its own Changed property, the directive recomputes Changed as "any line
 * changed", and Changed notifies listeners only when the value actually flips. Comments and their
 * count are delegated to a CommentableWrapper built in the constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Направление (для валидации результатов)
    /// </summary>
    public class ValidationDirective : BarcodableEntity, IDirectiveEntity, ICommentableEx, IPersonData, IAdditionalDataEntity
    {
        /// <summary>
        /// Backing array for AdditionalDataSearchValues, created on first read.
        /// </summary>
        private string[] _additionalDataSearchValues;
        /// <summary>
        /// Backing field for Changed; it is kept in step with the result lines by
        /// OnResultPropertyChanged.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Readonly and set only in the constructor, so every Comments and CommentsCount access
        /// goes through the same wrapper instance.
        /// </summary>
        private readonly CommentableWrapper _wrapper;
        private bool _isAnyRef;
        /// <summary>
        /// The collection this directive is currently subscribed to; the Results setter compares
        /// against it and unsubscribes from it.
        /// </summary>
        private ObservableCollection<IValidationResultLine> _results;

        public ValidationDirective()
        {
            _wrapper = new CommentableWrapper(this);
        }

        /// <summary>
        /// Дополнительные данные
        /// </summary>
        public string AdditionalData { get; set; }

        /// <summary>
        /// Строковые массиы дополнительных данных (для поиска)
        /// </summary>
        public string[] AdditionalDataSearchValues
        {
            // Created with 11 slots on first access and never replaced, since there is no setter;
            // callers write into the slots in place.
            get { return _additionalDataSearchValues ?? (_additionalDataSearchValues = new string[11]); }
        }

        /// <summary>
        /// Количество строк назанчения всего
        /// </summary>
        public int AllDlCount { get; set; }

        /// <summary>
        /// Дата рождения пациента
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Номер истории болезни
        /// </summary>
        public string CaseHistoryNum { get; set; }

        /// <summary>
        /// Лечащий врач
        /// </summary>
        public string Doctor { get; set; }

        /// <summary>
        /// Были ли изменения
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Notifies only on a real flip, so recomputing the same value after every line
                // change does not raise repeated notifications.
                if (_changed != value)
                {
                    _changed = value;
                    OnPropertyChanged(o => Changed);
                }
            }
        }

        /// <summary>
        /// Коментарии
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get => _wrapper.Comments;
            set
            {
                // Replaces the wrapper's collection and notifies; CommentsCount below raises no
                // notification of its own.
                _wrapper.Comments = value;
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
        /// Дата создания
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Заказчик
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// Имя пациента
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Идентификатор фелиала заказчика
        /// </summary>
        public long? IdCustomerDepartment { get; set; }

        /// <summary>
        /// Идентификатор пациента
        /// </summary>
        public long? IdPatient { get; set; }

        /// <summary>
        /// Идентификатор категории оплаты
        /// </summary>
        public long? IdPaymentCategory { get; set; }

        /// <summary>
        /// Есть ли строки статусом CITO
        /// </summary>
        public bool IsAnyCito { get; set; }
        /// <summary>
        /// Есть ли строки статусом REF
        /// </summary>
        public bool IsAnyRef
        {
            get { return _isAnyRef; }
            // Unlike Changed, this setter raises the notification on every assignment, even when
            // the value is the same.
            set { _isAnyRef = value; OnPropertyChanged(o => IsAnyRef); }
        }
        /// <summary>
        /// Помечен ли заказ
        /// </summary>
        public bool IsHighlighted { get; set; }

        /// <summary>
        /// Признак контрольного назначения
        /// </summary>
        public bool IsQualityControl { get; set; }

        /// <summary>
        /// Сгруппированы строки назначения по результатам
        /// </summary>
        public bool IsResultsGrouped
        {
            // True when Results is null or holds at least one ValidationDirectiveLine. A
            // collection of only ValidationTestResult items, or an empty one, gives false, because
            // Any on an empty sequence is false. It is only notified from the Results setter, so
            // adding items in place raises no notification for it.
            get => Results == null || Results.Any(o => o is ValidationDirectiveLine);
        }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Дата последней валидации
        /// </summary>
        public DateTime? LastValidationDate { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic { get; set; }

        /// <summary>
        /// Количество готовых строк назначения
        /// </summary>
        public int ReadyDlCount { get; set; }

        /// <summary>
        /// Результаты вычислений
        /// </summary>
        public ObservableCollection<IValidationResultLine> Results
        {
            get => _results;
            set
            {
                // Skipping the same reference keeps the handlers from being attached twice to one
                // collection and its items.
                if (_results != value)
                {
                    // Detaches from the old collection and each of its items first, so lines that
                    // are no longer shown stop driving this directive's Changed.
                    if (_results != null)
                    {
                        _results.CollectionChanged -= OnResultsCollectionChanged;
                        foreach (var item in _results)
                        {
                            item.PropertyChanged -= OnResultPropertyChanged;
                        }
                    }

                    _results = value;

                    // A null value leaves nothing subscribed. Changed is not recomputed here; it
                    // only updates once a line raises a change to its own Changed.
                    if (_results != null)
                    {
                        _results.CollectionChanged += OnResultsCollectionChanged;
                        foreach (var item in _results)
                        {
                            item.PropertyChanged += OnResultPropertyChanged;
                        }
                    }

                    OnPropertyChanged(o => Results);
                    // Raised alongside Results because IsResultsGrouped is derived from Results.
                    OnPropertyChanged(o => IsResultsGrouped);
                }
            }
        }

        private void OnResultPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to a line's Changed property, matched by a name taken from the
            // expression; all other property changes are ignored.
            if (e.PropertyName == ExpressionHelper.GetPropetyName<IValidationResultLine>(o => o.Changed))
            {
                // Recomputes over every line instead of copying the sender's value. For example,
                // if lines A and B are both changed and A reverts, Any still returns true because
                // of B, so the directive stays changed.
                Changed = Results.Any(o => o.Changed);
            }
        }

        private void OnResultsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add, Remove and Replace adjust the subscriptions; any other action leaves them
            // as they are.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (IValidationResultLine item in e.NewItems)
                    {
                        item.PropertyChanged += OnResultPropertyChanged;
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (IValidationResultLine item in e.OldItems)
                    {
                        item.PropertyChanged -= OnResultPropertyChanged;
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // For Replace, the old items are unsubscribed before the new ones are
                    // subscribed.
                    foreach (IValidationResultLine item in e.OldItems)
                    {
                        item.PropertyChanged -= OnResultPropertyChanged;
                    }
                    foreach (IValidationResultLine item in e.NewItems)
                    {
                        item.PropertyChanged += OnResultPropertyChanged;
                    }
                    break;
            }
        }
    }
}
