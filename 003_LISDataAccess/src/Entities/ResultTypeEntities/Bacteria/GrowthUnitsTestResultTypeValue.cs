/*
 * Holds one growth-units test result: a list of timed growth readings, plus comments and attached
 * files. The comment and file members all forward to a TestResultWrapper built over this instance.
 * MergeIfCan folds another result's readings into this one.
 */
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    public class GrowthUnitsTestResultTypeValue : ResultTypeValueBase<GrowthUnitsValueData, GrowthUnitsResultType>, ITestResultTypeValue
    {
        /// <summary>
        /// Holds the comments, files and their counts for this result. It is created once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly TestResultWrapper _extender;

        public GrowthUnitsTestResultTypeValue(long id, long idEntity, string name, GrowthUnitsValueData value, GrowthUnitsResultType data) : base(id, idEntity, name, value, data)
        {
            _extender = new TestResultWrapper(this);
        }

        #region Implementation of ITestResultTypeValue

        public int CommentsCount
        {
            get
            {
                return _extender.CommentsCount;
            }

            set
            {
                _extender.CommentsCount = value;
            }
        }

        public int FilesCount
        {
            get
            {
                return _extender.FilesCount;
            }

            set
            {
                _extender.FilesCount = value;
            }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                return _extender.Comments;
            }

            set
            {
                _extender.Comments = value;
            }
        }

        public ObservableCollection<Resource> AttachedFiles
        {
            get
            {
                return _extender.AttachedFiles;
            }
            set
            {
                _extender.AttachedFiles = value;
            }
        }

        /// <summary>
        /// Growth readings carry no measure unit, so this is always null.
        /// </summary>
        public string MeasureUnit => null;

        #endregion

        /// <summary>
        /// Adds each reading from otherResult whose ValueTime is not already present, matching
        /// times by exact DateTime equality, so existing readings win. Example: this has 08:00 and
        /// 12:00 and the other has 12:00 and 16:00, so only 16:00 is added and this result's 12:00
        /// value is kept. Returns false when otherResult is not a growth-units result or when an
        /// exception occurs; readings added before the failure stay. Otherwise it returns true,
        /// even if nothing was added.
        /// </summary>
        public override bool MergeIfCan(ITestResultTypeValue otherResult)
        {
            var otherTypedResult = otherResult as GrowthUnitsTestResultTypeValue;
            if (otherTypedResult == null)
            {
                return false;
            }

            var sourceValues = otherTypedResult.ResultValue;
            try
            {
                foreach (var sourceGrowth in sourceValues.Values)
                {
                    var growth = ResultValue.Values.FirstOrDefault(o => o.ValueTime == sourceGrowth.ValueTime);
                    if (growth == null)
                    {
                        ResultValue.Values.Add(sourceGrowth);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
