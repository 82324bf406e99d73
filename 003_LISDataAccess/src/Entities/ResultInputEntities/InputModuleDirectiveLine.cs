/*
 * Directive line prepared for one result input module. Next to the inherited line data, it carries
 * the module's test values, the module id, the settings id and the settings version. Constructors
 * chain from the most specific to the least, and each adds its own fields on top of the base line
 * copy. VisibleTests leaves out tests whose Editable state is Invisible and caches the result as
 * an array. Reset must be called after Tests changes, or the old filtered array keeps being
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public class InputModuleDirectiveLine: DirectiveLineBase, IDirectiveLineResults
    {
        public List<ITestResultTypeValue> Tests { get; set; }

        public long CreatorSharedId { get; set; }

        public long IdMethodInputModule { get; set; }

        public long? IdModuleSettings { get; set; }

        public int ModuleSettingsVersion { get; set; }

        public List<InputModuleDirectiveLine> SubInputModuleDirectiveLines { get; set; }

        private long _idSample;
        
        public long IdSample
        {
            get { return _idSample; }
            set { _idSample = value; }
        }
        
        private long _idDirective;
        
        public long IdDirective
        {
            get { return _idDirective; }
            set { _idDirective = value; }
        }

        public long? IdSubMethod { get; set; }

        public long? IdSubResearch { get; set; }

        public string SampleBarcode { get; set; }

        public int DirectivelineCommentsCount { get; set; }

        private IEnumerable<ITestResultTypeValue> _visibleTests;

        /// <summary>
        /// The cast to DirectiveLineBase picks the module overload below instead of calling this
        /// constructor again, then the sample, directive, sub-method and comment fields are copied
        /// on top.
        /// </summary>
        public InputModuleDirectiveLine(ResultInputDirectiveLine otherLine, ResultInputModule module): this((DirectiveLineBase)otherLine, module)
        {
            IdSample = otherLine.IdSample;
            IdDirective = otherLine.IdDirective;
            IdSubMethod = otherLine.IdSubMethod;
            IdSubResearch = otherLine.IdSubResearch;
            SampleBarcode = otherLine.SampleBarcode;
            DirectivelineCommentsCount = otherLine.DirectivelineCommentsCount;
        }

        public InputModuleDirectiveLine(DirectiveLineBase otherLine, ResultInputModule module): this(otherLine)
        {
            // The module's own list instance is shared, not copied, so changes to one list show in
            // the other.
            Tests = module.Tests;
            IdMethodInputModule = module.Id;
            IdModuleSettings = module.IdModuleSettings;
            ModuleSettingsVersion = module.ModuleSettingsVersion;
        }

        /// <summary>
        /// The cast picks the base-line constructor rather than this one. The copy takes the module
        /// id and settings but starts with a new empty Tests list. IdSample, IdDirective, the
        /// barcode and the sub-lines keep their default values.
        /// </summary>
        public InputModuleDirectiveLine(InputModuleDirectiveLine source): this((DirectiveLineBase)source)
        {
            Tests = new List<ITestResultTypeValue>();
            IdMethodInputModule = source.IdMethodInputModule;
            IdModuleSettings = source.IdModuleSettings;
            ModuleSettingsVersion = source.ModuleSettingsVersion;
        }

        public InputModuleDirectiveLine(DirectiveLineBase otherLine): base(otherLine)
        {
        }

        public void Reset()
        {
            _visibleTests = null;
        }

        public IEnumerable<ITestResultTypeValue> VisibleTests
        {
            get { return _visibleTests ?? (_visibleTests = Tests.Where(o => o.Editable != TestEditableState.Invisible).ToArray()); }
        }
    }
}
