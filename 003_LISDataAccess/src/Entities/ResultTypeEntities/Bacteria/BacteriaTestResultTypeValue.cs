/*
 * Bacteria result value for one test. It hands comment and file counts and collections to a
 * TestResultWrapper built around itself, and reports no measure unit. MergeIfCan folds another
 * bacteria result into this one. The growth power is taken over only when this one is "-".
 * Antibiotics with a known reaction or a MIC are added only when no antibiotic of the same name is
 * present yet.
 */
using System;
using System.Linq;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    public class BacteriaTestResultTypeValue : ResultTypeValueBase<BacteriaValueData, BacteriaResultType>, ITestResultTypeValue
    {
        private readonly TestResultWrapper _extender;

        public BacteriaTestResultTypeValue(long id, long idEntity, string name, BacteriaValueData value, BacteriaResultType data)
            : base (id, idEntity, name, value, data)
        {
            _extender = new TestResultWrapper(this);
        }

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

        public System.Collections.ObjectModel.ObservableCollection<CommentEntities.Comment> Comments
        {
            get { return _extender.Comments; }
            set { _extender.Comments = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<ResourceEntities.Resource> AttachedFiles
        {
            get { return _extender.AttachedFiles; }
            set { _extender.AttachedFiles = value; }
        }

        public string MeasureUnit
        {
            get { return null; }
        }

        public override bool MergeIfCan(ITestResultTypeValue otherResult)
        {
            var other = otherResult as BacteriaTestResultTypeValue;

            if (other == null)
            {
                // Different result kinds never merge; false tells the caller nothing was changed.
                return false;
            }

            var otherValue = other.ResultValue;
            try
            {
                // If this value is "-" and the other is "3+", this becomes "3+"; a value of "2+"
                // is kept as it is.
                if (ResultValue.BacteriaPower == "-")
                {
                    ResultValue.BacteriaPower = otherValue.BacteriaPower;
                }

                // Entries with an Unknown reaction and an empty MIC are skipped; an entry passes
                // with either a reaction or a MIC.
                foreach (var sourceAntibiotic in otherValue.Antibiotics.Where(o => o.Reaction != Entities.BacteriaEntities.AntibioticEntities.AntibioticReactionPower.Unknown || !string.IsNullOrEmpty(o.MIC)))
                {
                    // A name match keeps the existing entry; added entries are the same objects as
                    // in the other result, not copies.
                    if (ResultValue.Antibiotics.FirstOrDefault(o => o.Name == sourceAntibiotic.Name) == null)
                    {
                        ResultValue.Antibiotics.Add(sourceAntibiotic);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a null Antibiotics list on either side, returns false;
                // changes made before the throw are kept.
                return false;
            }
        }
    }
}
