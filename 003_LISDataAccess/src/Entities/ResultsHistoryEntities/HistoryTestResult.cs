/*
 * One test result in a result history: test name, result text, reference interval and value, and
 * status. Its comment and attached-file data are handed to a TestResultWrapper created around this
 * object.
 */
using System.Linq.Expressions;
using DataAccessBase;
using Utilities.Helpers;
using LISDataAccess.DataProviders.CommentProviders;
using LISDataAccess.DataProviders.ResourceProviders;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultsHistoryEntities
{
    public class HistoryTestResult : BasicEntity, ITestResult
    {
        /// <summary>
        /// Readonly and set in the constructor, so every delegating property below always has a
        /// wrapper to call.
        /// </summary>
        readonly TestResultWrapper wrapper;
        
        public string TestName { get; set; }
        
        public string Result { get; set; }
        
        public TestRefValueResult RefInterval { get; set; }
        
        public string RefValue { get; set; }
        
        public TestResultStatus Status { get; set; }
        
        /// <summary>
        /// Counts and collections live in the wrapper; setting them here sets them there.
        /// </summary>
        public int CommentsCount
        {
            get { return wrapper.CommentsCount; }
            set { wrapper.CommentsCount = value; }
        }
        
        public int FilesCount
        {
            get { return wrapper.FilesCount; }
            set { wrapper.FilesCount = value; }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Comment> Comments
        {
            get { return wrapper.Comments; }
            set { wrapper.Comments = value; }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Resource> AttachedFiles
        {
            get { return wrapper.AttachedFiles; }
            set { wrapper.AttachedFiles = value; }
        }
        
        public HistoryTestResult()
        {
            // Passing this lets the wrapper act on this result. It has to be created in the
            // constructor, because a field initialiser cannot use this.
            wrapper = new TestResultWrapper(this);
        }
    }
}
