/*
 * Adds test-result members to the enumeration result: comment and file collections and their
 * counts, all forwarding to a TestResultWrapper built over this instance.
 */
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using System;
using System.Collections.ObjectModel;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    public class EnumTestResultTypeValue : EnumResultTypeValue, ITestResultTypeValue
    {
        /// <summary>
        /// Created once in the constructor. Every comment and file property reads and writes
        /// through it, so they share its state.
        /// </summary>
        private readonly TestResultWrapper extender;

        public EnumTestResultTypeValue(long id, long idEntity, string name, EnumValueEx value, EnumResultType data) : base(id, idEntity, name, value, data)
        {
            extender = new TestResultWrapper(this);
        }

        public int CommentsCount
        {
            get
            {
                return extender.CommentsCount;
            }
            set
            {
                extender.CommentsCount = value;
            }
        }

        public int FilesCount
        {
            get
            {
                return extender.FilesCount;
            }
            set
            {
                extender.FilesCount = value;
            }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                return extender.Comments;
            }
            set
            {
                extender.Comments = value;
            }
        }


        public ObservableCollection<Resource> AttachedFiles
        {
            get
            {
                return extender.AttachedFiles;
            }
            set
            {
                extender.AttachedFiles = value;
            }
        }

        /// <summary>
        /// Enumeration results have no measure unit, so this is always null.
        /// </summary>
        public string MeasureUnit => null;
    }
}
