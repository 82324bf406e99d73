/*
 * Text test result value, counted as filled only when its text is non-empty. Comment and
 * attachment members are passed straight through to a TestResultWrapper built around this value,
 * and the measure unit is always null.
 */
using Utilities.Helpers;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.Entities.ResultTypeEntities.Text
{
    public class TextTestResultTypeValue : ResultTypeValueBase<string, TextResultType>, ITestResultTypeValue
    {
        /// <summary>
        /// Holds the comments and attached files; every ICommentable and IAttachable member below
        /// reads and writes through it.
        /// </summary>
        private readonly TestResultWrapper _extender;

        public override bool IsFilled
        {
            get { return !string.IsNullOrEmpty(ResultValue); }
        }

        public TextTestResultTypeValue(long id, long idEntity, string name, string value, TextResultType data)
            : base(id, idEntity, name, value, data)
        {
            _extender = new TestResultWrapper(this);
        }

        #region ICommentable & IAttachable

        public int CommentsCount
        {
            get { return _extender.CommentsCount; }
            set { _extender.CommentsCount = value; }
        }

        public int FilesCount
        {
            get { return _extender.FilesCount; }
            set { _extender.FilesCount = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Comment> Comments
        {
            get { return _extender.Comments; }
            set { _extender.Comments = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Resource> AttachedFiles
        {
            get { return _extender.AttachedFiles; }
            set { _extender.AttachedFiles = value; }
        }

        #endregion

        #region IMeasureUnit

        public string MeasureUnit
        {
            // Text results have no measure unit, so this is always null.
            get { return null; }
        }

        #endregion

    }
}
