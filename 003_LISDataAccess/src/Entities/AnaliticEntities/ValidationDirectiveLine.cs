/*
 * Represents one directive line under validation, with its test results, a status the user can
 * change, and a text summary for display. Change tracking compares Status with DefaultStatus.
 * Setting DefaultStatus also sets Status to the same value, so a freshly loaded line reads as
 * unchanged. Every real status change raises notifications for both Status and Changed, which a
 * parent ValidationDirective listens for. DirectiveLineInfo builds the display text from the
 * research, method, barcode, biomaterial and locus fields. Comments go through a
 * CommentableWrapper.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.LocusEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Строка направления (для валидации результатов)
    /// </summary>
    public class ValidationDirectiveLine : DirectiveLineBase, IValidationResultLine, ICommentableEx, ICommentableDirectiveLine
    {
        private readonly CommentableWrapper _wrapper;
        /// <summary>
        /// The status the line was loaded with; Changed compares the current status against it.
        /// </summary>
        private ValidatedStatus _defaultStatus;
        private ValidatedStatus _status;

        /// <summary>
        /// Results is created here and has a private setter, so the Results[0] access in
        /// DirectiveLineInfo works on a live collection.
        /// </summary>
        public ValidationDirectiveLine()
        {
            _wrapper = new CommentableWrapper(this);
            Results = new ObservableCollection<ValidationTestResult>();
        }

        /// <summary>
        /// Название биоматериала
        /// </summary>
        public string BiomaterialName { get; set; }

        /// <summary>
        /// Уточнение к типу образца
        /// </summary>
        public string BiomaterialTypeComment { get; set; }
        
        /// <summary>
        /// Текстовый вариант указания Локуса для типа образца
        /// </summary>
        public string LocusText { get; set; }

        /// <summary>
        /// Значение Локуса для обеаза, полученного в процессе забора (в форме забора, если выбрана проба)
        /// </summary>
        public Locus LocusValue { get; set; }

        /// <summary>
        /// Были ли изменения
        /// </summary>
        public bool Changed
        {
            // Has no backing field; listeners learn of changes through the Changed notification
            // raised by the Status setter.
            get { return DefaultStatus != Status; }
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
        /// Количество комментариев
        /// </summary>
        public int CommentsCount
        {
            get => _wrapper.CommentsCount;
            set => _wrapper.CommentsCount = value;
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
                    // Status is set after the new default, so the Status setter compares against,
                    // and reports Changed relative to, the new baseline.
                    Status = value;
                    OnPropertyChanged(o => DefaultStatus);
                }
            }
        }

        /// <summary>
        /// Родитель (документ)
        /// </summary>
        public ValidationDirective Directive { get; set; }

        /// <summary>
        /// Информация о строке назначения
        /// </summary>
        public string DirectiveLineInfo
        {
            get
            {
                // When an external path is set, the short form "barcode/path" is returned and the
                // research, material and locus parts are skipped.
                if (!string.IsNullOrEmpty(SanbacObjectPath))
                {
                    return string.Format("{0}/{1}", SampleBarcode, SanbacObjectPath);
                }
                
                // With a single result named exactly like the research, only the method name is
                // shown, or nothing if the method name equals the research name. Otherwise the
                // research name is shown, followed by " - " and the method name when the two
                // differ. For example, research "R", method "M" and two results give "R - M". The
                // Count check runs first, so Results[0] is only read when one item exists.
                var researchText = Results.Count == 1 && Results[0].Name == ResearchName
                    ? (ResearchName == MethodName ? "" : MethodName)
                    : ResearchName == MethodName ? ResearchName : string.Format("{0} - {1}", ResearchName, MethodName);
                var material = string.IsNullOrEmpty(BiomaterialTypeComment)
                    ? BiomaterialName
                    : string.Format("{0} ({1})", BiomaterialName, BiomaterialTypeComment);
                var locusRecognized = false;
                // A locus counts only when it has a name; that name is added after the "Место
                // взятия" label.
                if (LocusValue != null && LocusValue.Name != null)
                {
                    locusRecognized = true;
                    material = string.Format("{0}. Место взятия: {1}", material, LocusValue.Name);
                }
                // Free-text locus is added after " / " when a named locus is already present;
                // otherwise it takes the label itself.
                if (!string.IsNullOrEmpty(LocusText))
                {
                    if(locusRecognized)
                    {
                        material = string.Format("{0} / {1}", material, LocusText);
                    }
                    else
                    {
                        material = string.Format("{0}. Место взятия: {1}", material, LocusText);
                    }
                }
                // For example, research text "R - M", barcode "123" and material "X" give "R - M
                // /123/X". Empty research text leaves the leading " /123/X".
                return string.Format("{0} /{1}/{2}", researchText, SampleBarcode, material);
            }
        }

        /// <summary>
        /// Идентификатор пробирки
        /// </summary>
        public long IdSample { get; set; }
        
        /// <summary>
        /// Является ли исследование cito
        /// </summary>
        public bool IsCito { get; set; }

        /// <summary>
        /// Результаты
        /// </summary>
        public ObservableCollection<ValidationTestResult> Results { get; private set; }

        /// <summary>
        /// Штрих-код пробирки
        /// </summary>
        public string SampleBarcode { get; set; }

        /// <summary>
        /// Внешний путь направления, если направление пришло из ПачкаСанбак
        /// </summary>
        public string SanbacObjectPath { get; set; }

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
    }
}
