/*
 * Exposes the comments and attached files of one test result through a single object. Each
 * property is forwarded to a CommentableWrapper or an AttachableWrapper, both built from the same
 * parent in the constructor. It keeps no state of its own and raises no change events itself.
 */
using System.Collections.ObjectModel;

using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;

using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    public class TestResultWrapper : NotifyPropertyChanged
    {
        #region fields

        private readonly CommentableWrapper commentableWrapper;
        private readonly AttachableWrapper attachableWrapper;
        #endregion fields

        /// <summary>
        /// Both wrappers receive the same parent, and the readonly fields keep this wrapper bound
        /// to that result for its whole lifetime.
        /// </summary>
        public TestResultWrapper(ITestResult parent)
        {
            this.commentableWrapper = new CommentableWrapper(parent);
            this.attachableWrapper = new AttachableWrapper(parent);
        }

        public ObservableCollection<Comment> Comments
        {
            get { return this.commentableWrapper.Comments; }
            set { this.commentableWrapper.Comments = value; }
        }

        public ObservableCollection<Resource> AttachedFiles
        {
            get { return this.attachableWrapper.AttachedFiles; }
            set { this.attachableWrapper.AttachedFiles = value; }
        }

        public int CommentsCount
        {
            get { return this.commentableWrapper.CommentsCount; }
            set { this.commentableWrapper.CommentsCount = value; }
        }

        public int FilesCount
        {
            get { return this.attachableWrapper.FilesCount; }
            set { this.attachableWrapper.FilesCount = value; }
        }
    }
}
