/*
 * Represents one test result under validation: the result value, its reference interval, and the
 * same default-versus-current status tracking used by a directive line. Setting RefInterval also
 * rewrites RefIntervalString through TestRefValueResultViewHelper, while IsBadRefInterval reads
 * the interval directly. Comments, their count, attached files and the file count are all
 * delegated to a TestResultWrapper created in the constructor.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Enums;
using Utilities.Helpers;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Результат вычислений (для валидации)
    /// </summary>
    public class ValidationTestResult : NameEntity, IValidationResultLine, ICommentableEx, ITestResult, IAttachableEx
    {
        /// <summary>
        /// Display form of the interval, kept in step by the RefInterval setter.
        /// </summary>
        private string _refIntervalString;
        private TestRefValueResult _refInterval;
        private ValidatedStatus _defaultStatus;
        private ValidatedStatus _status;

        /// <summary>
        /// Readonly and assigned only in the constructor at the end of the class; every comment and
        /// file member reads through it.
        /// </summary>
        private readonly TestResultWrapper _wrapper;
        /// <summary>
        /// Строка назначения
        /// </summary>
        public ValidationDirectiveLine DirectiveLine { get; set; }
        /// <summary>
        /// Результат
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Референс
        /// </summary>
        public string RefValue { get; set; }

        /// <summary>
        /// Строкавое значение реф. интервала
        /// </summary>
        public string RefIntervalString
        {
            get => _refIntervalString;
            set
            {
                // Notifies only when the text actually differs, so setting the same interval again
                // stays silent.
                if (_refIntervalString != value)
                {
                    _refIntervalString = value;
                    OnPropertyChanged(o => RefIntervalString);
                }
            }
        }

        /// <summary>
        /// Рефернсный интервал
        /// </summary>
        public TestRefValueResult RefInterval
        {
            get => _refInterval;
            set
            {
                // No notification is raised for RefInterval itself. Only RefIntervalString
                // notifies, and only if the converted string changes.
                _refInterval = value;
                RefIntervalString = TestRefValueResultViewHelper.ToPseudoGraphic01(_refInterval);
            }
        }

        /// <summary>
        /// Выходит ли значение за пределы референсного интервала
        /// </summary>
        public bool IsBadRefInterval
        {
            // True only for OutLeft or OutRight; every other interval value gives false. Nothing
            // raises a notification for this property when RefInterval changes.
            get { return RefInterval == TestRefValueResult.OutLeft || RefInterval == TestRefValueResult.OutRight; }
        }
        
        /// <summary>
        /// Статус при создании
        /// </summary>
        public ValidatedStatus DefaultStatus
        {
            get { return _defaultStatus; }
            set
            {
                if (_defaultStatus != value)
                {
                    _defaultStatus = value;
                    // Setting a new default also resets Status to it, so the result starts out
                    // unchanged against its new baseline.
                    Status = value;
                    OnPropertyChanged(o => DefaultStatus);
                }
            }
        }

        /// <summary>
        /// Текущий статус
        /// </summary>
        public ValidatedStatus Status
        {
            get { return _status; }
            set
            {
                // Notifies only on a real change, and also raises Changed because Changed is
                // derived from Status.
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged(o => Status);
                    OnPropertyChanged(o => Changed);
                }
            }
        }

        /// <summary>
        /// Были ли изменения
        /// </summary>
        public bool Changed
        {
            // Listeners such as a parent directive react to the Changed notification raised by the
            // Status setter.
            get { return DefaultStatus != Status; }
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
        /// Количество файлов
        /// </summary>
        public int FilesCount
        {
            get => _wrapper.FilesCount;
            set => _wrapper.FilesCount = value;
        }

        /// <summary>
        /// Коментарии
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get => _wrapper.Comments;
            set
            {
                _wrapper.Comments = value;
                OnPropertyChanged(o => Comments);
            }
        }

        /// <summary>
        /// Присоединенные файлы
        /// </summary>
        public ObservableCollection<Resource> AttachedFiles
        {
            get => _wrapper.AttachedFiles;
            // Unlike Comments, replacing the attached files raises no property notification.
            set => _wrapper.AttachedFiles = value;
        }

        public ValidationTestResult()
        {
            _wrapper = new TestResultWrapper(this);
        }
    }
}
