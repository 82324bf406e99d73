/*
 * Exercises the LISDataAccess layer: provider lookup, field validation texts, age text, unit
 * conversion, tag fields, enum converters, resource download, control sample statistics, person
 * text, intermediate result values and worklist filters. TestMeasureUnitHelperDP and
 * TestEnumResultTypeModule are implementations defined here for the code under test to pick up.
 * Their members that throw NotSupportedException are the ones these tests do not expect to be
 * called. TestMeasureUnitHelperDP supplies the fixed units that the age and conversion tests work
 * from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LISDataAccess.Converters;
using LISDataAccess.DataProviders.ResourceProviders;
using LISDataAccess.DataProviders.TagProviders;
using LISDataAccess.Entities.Departments;
using LISDataAccess.Entities.MeasureUnitEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.QualityControlEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.ResultTypeEntities.Enum;
using LISDataAccess.Entities.SharingSettingsEntities;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.Entities.UserEntities;
using LISDataAccess.Enums;
using LISDataAccess.Helpers;
using LISDataAccess.Localization;
using LISDataAccess.Properties;
using Xunit;
using LisDataAccess = LISDataAccess.DataAccess;

namespace Tests.LISDataAccess
{
    /// <summary>
    /// The unit provider a caller registers by implementing it: units scale linearly from the base
    /// unit by CoefficientA.
    /// </summary>
    public class TestMeasureUnitHelperDP : IMeasureUnitHelperDP
    {
        /// <summary>
        /// Only Id, Name and CoefficientA are set; CoefficientA is the factor from the base unit to
        /// this one.
        /// </summary>
        private static MeasureUnitCoefficient Unit(long id, string name, double a)
        {
            return new MeasureUnitCoefficient { Id = id, Name = name, CoefficientA = a };
        }

        /// <summary>
        /// Age units are keyed by fixed GUID strings. The coefficients 1, 1/7, 1/30 and 1/365 turn
        /// a count in the first unit into the others, so 20 becomes 20 / 7 ≈ 2.86 in the second.
        /// </summary>
        public Dictionary<string, MeasureUnitCoefficient> GetAgeUnits()
        {
            return new Dictionary<string, MeasureUnitCoefficient>
            {
                { "{6E3C6B99-6BD1-4312-A0D3-AB9D4B6C4FB6}", Unit(1, "дн.", 1) },
                { "{D9C5606E-CBFA-4FDB-85BA-763C24F2D56E}", Unit(2, "нед.", 1 / 7.0) },
                { "{3F737EC8-60E6-4BC7-B284-56D2B53EA735}", Unit(3, "мес.", 1 / 30.0) },
                { "{BE4D47FC-8183-43D8-B423-AA73606C6012}", Unit(4, "лет", 1 / 365.0) },
            };
        }

        /// <summary>
        /// Converts through the base unit: divide by the source coefficient, then multiply by the
        /// target one. For 2.5 from g/l (1) to mg/l (1000): 2.5 / 1 * 1000 = 2500. A null
        /// CoefficientA makes .Value throw InvalidOperationException.
        /// </summary>
        public double Convert(double fromValue, MeasureUnitCoefficient fromMU, MeasureUnitCoefficient toMU)
        {
            return fromValue / fromMU.CoefficientA.Value * toMU.CoefficientA.Value;
        }

        /// <summary>
        /// Ignores the id and returns the same two units, 10 with factor 1 and 11 with factor 1000,
        /// matching the MeasureUnitId values used in the conversion test.
        /// </summary>
        public IEnumerable<MeasureUnitCoefficient> LoadCoefficients(long idMeasureUnit)
        {
            return new[] { Unit(10, "g/l", 1), Unit(11, "mg/l", 1000) };
        }

        public List<MeasureUnitList> GetAlternativeUnits(long muId) { throw new NotSupportedException(); }
        public IEnumerable<MeasureUnitCoefficient> LoadCoefficients(long idMeasureUnit, long idEntity, bool isTest) { throw new NotSupportedException(); }
        public IEnumerable<MeasureUnitCoefficient> GetBySystemName(string[] systemNames) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The enum result type module a caller registers by implementing it; values are shown as their text.
    /// </summary>
    public class TestEnumResultTypeModule : IResultTypeModule
    {
        public string Name => "Enum";
        public ResultType Type => ResultType.Enum;
        public bool CanBeUsedInTestRefValues => true;
        public bool CanBeUsedInMethodTestLimitValues => false;
        /// <summary>
        /// Null gives null; any other value is shown by its ToString.
        /// </summary>
        public string ConvertToDisplayValue(object value, params object[] parameters) { return value?.ToString(); }

        public void ExtractAdditionalData4Print(System.Data.DataSet ds, long idTestResult, string value) { throw new NotSupportedException(); }
        public IResultTypeEditControl CreateEditControl(IResultTypeEntity entity) { throw new NotSupportedException(); }
        public string TryParseFromURV(UnifiedResultValue value, IResultTypeValue resultHolder) { throw new NotSupportedException(); }
        public IResultTypeIntervalValue CreateIntervalValue(IResultTypeData resultTypeData, long? idRefChar) { throw new NotSupportedException(); }
    }

    public class LisDataAccessTests
    {
        [Fact]
        public void GetDataProviderFindsTheProviderOfTheCallersAssembly()
        {
            // The second lookup must return the very same instance, so the provider is created
            // once and then reused.
            var provider = LisDataAccess.GetDataProvider<IMeasureUnitHelperDP>();
            Assert.IsType<TestMeasureUnitHelperDP>(provider);
            Assert.Same(provider, LisDataAccess.GetDataProvider<IMeasureUnitHelperDP>());
        }

        [Fact]
        public void EntitiesReportLocalizedErrorsForBadFields()
        {
            // Each entity's string indexer returns the error text for the named field, or an empty
            // string once that field is valid.
            var test = new Test { Name = "Glucose" };
            Assert.Equal(ValidationErrors.NeedToFillTestCode, test["Code"]);
            Assert.False(string.IsNullOrEmpty(test["Code"]));
            test.Code = "GLU";
            Assert.Equal(string.Empty, test["Code"]);
            Assert.Equal(ValidationErrors.NeedToSelectResultType, test["Type"]);
            Assert.Equal("Необходимо заполнить наименование!", new Test()["Name"]);

            // A zero CoefficientA is reported while the base unit carries an id; with a new
            // MeasureUnitList, as set next, the same zero gives no error.
            var unit = new MeasureUnit { Name = "mg/l", BaseMeasureUnit = new MeasureUnitList { Id = 10 }, CoefficientA = 0 };
            Assert.Equal(ValidationErrors.CoefficientACannotBeZero, unit["CoefficientA"]);
            unit.BaseMeasureUnit = new MeasureUnitList();
            Assert.Equal(string.Empty, unit["CoefficientA"]);

            var user = new User { Name = "admin" };
            Assert.Equal(ValidationErrors.NeedToFillUserPassword, user["Password"]);
            Assert.Equal(ValidationErrors.EmptyDepartment, user["Department"]);
            // Any department object clears the error, even one with no fields set.
            user.Department = new DepartmentInList();
            Assert.Equal(string.Empty, user["Department"]);
        }

        [Fact]
        public void AgeIsShownInTheBestUnit()
        {
            // Expected texts: 10 stays in the first unit, 20 shows as 2 of the second (20 / 7 ≈
            // 2.86), 100 as 3 of the third (100 / 30 ≈ 3.33) and 800 as 2 of the fourth (800 / 365
            // ≈ 2.19), so the fraction is dropped; zero gives null.
            Assert.Equal("10 дн.", AgeShugar.AgeToString(10));
            Assert.Equal("2 нед.", AgeShugar.AgeToString(20));
            Assert.Equal("3 мес.", AgeShugar.AgeToString(100));
            Assert.Equal("2 лет", AgeShugar.AgeToString(800));
            Assert.Null(AgeShugar.AgeToString(0));
        }

        [Fact]
        public void MeasureUnitHelperComparesAndConvertsBetweenUnits()
        {
            var helper = new MeasureUnitHelper(1);
            var gramsPerLitre = new MeasureUnitId { Id = 10 };
            var milligramsPerLitre = new MeasureUnitId { Id = 11 };
            // 2.5 * 1000 = 2500, compared to six decimals; 1500 mg/l is 1.5 g/l, above 1, and 0.5
            // g/l is 500 mg/l, below 600. Id 99 is not among the coefficients, so converting to it
            // is expected to throw.
            Assert.Equal(2500, helper.Convert(2.5, gramsPerLitre, milligramsPerLitre), 6);
            Assert.True(helper.IsGreater(1500, milligramsPerLitre, 1, gramsPerLitre));
            Assert.True(helper.IsLess(0.5, gramsPerLitre, 600, milligramsPerLitre));
            Assert.Throws<InvalidOperationException>(() => helper.Convert(1, gramsPerLitre, new MeasureUnitId { Id = 99 }));
        }

        [Fact]
        public void TagsGoToAndFromTheStoredField()
        {
            // Each tag is stored between its own pair of semicolons, so neighbours meet as ";;"
            // and spaces inside a tag are kept; reading splits them back, and a null string gives
            // a field that reads back as no tags.
            Assert.Equal(";a;;b c;", TagHelper.CreateTagsField(new[] { "a", "b c" }));
            Assert.Equal(new[] { "a", "b c" }, TagHelper.GetTags(";a;;b c;"));
            Assert.Empty(TagHelper.GetTags(TagHelper.CreateTagsField((string)null)));
            // The settings name is expected to be the category name followed by "_Tags".
            Assert.Equal("Consumables_Tags", TagHelper.GetCategorySettingsName(TagCategories.Consumables));
        }

        [Fact]
        public void EnumConvertersGiveAndReadTheResourceTexts()
        {
            // Parsing accepts the short male text with a trailing dot and the passport text in
            // upper case; unknown text maps to Sex.Undefined instead of throwing.
            Assert.Equal(Sex.Male, SexEnumConverter.Instance.ConvertFrom(Resources.Sex_MaleShort + "."));
            Assert.Equal(Sex.Undefined, SexEnumConverter.Instance.ConvertFrom("x"));
            Assert.Equal(Resources.Sex_FemaleText, SexEnumConverter.Instance.ConvertTo(Sex.Female, typeof(string)));
            Assert.Equal(DocumentType.Passport, DocumentTypeEnumConverter.Instance.ConvertFrom(Resources.DocumentType_PassportText.ToUpper()));

            // ReportType gets its converter through TypeDescriptor, which must turn a member into
            // its resource text, not its name, and read that text back.
            var converter = TypeDescriptor.GetConverter(typeof(ReportType));
            var text = converter.ConvertToString(ReportType.DirectivePaper);
            Assert.Equal(Resources.ReportType_DirectivePaper, text);
            Assert.NotEqual("DirectivePaper", text);
            Assert.Equal(ReportType.DirectivePaper, converter.ConvertFromString(text));
        }

        [Fact]
        public void ResourcesWithTheSameNameAreDownloadedIntoFilesOfTheirOwn()
        {
            // Random ids keep runs apart from earlier uploads; the upper bound leaves room for
            // first + 1 without overflow.
            long first = Random.Shared.NextInt64(1, long.MaxValue - 1);
            foreach (var (id, text) in new[] { (first, "one"), (first + 1, "two") })
            {
                string local = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(local, text);
                // Each text is uploaded under its id as the remote name and the local copy is
                // deleted, so the download below has to fetch it.
                Utilities.FTPHelpers.FileExchanger.SendFile(local, id.ToString());
                System.IO.File.Delete(local);
            }

            // Both downloads ask for the same file name; each must land in a file of its own, or
            // the second would overwrite the first and both reads would give "two".
            string firstPath = ResourceManager.DownloadResourceById(first, 0, "report.txt");
            string secondPath = ResourceManager.DownloadResourceById(first + 1, 0, "report.txt");

            Assert.Equal(("one", "two"), (System.IO.File.ReadAllText(firstPath), System.IO.File.ReadAllText(secondPath)));
        }

        [Fact]
        public void ControlSampleStatisticsSkipAnEmptySeries()
        {
            // Statistics come from Results1 only: X is expected to be 2 for 1, 2 and 3, and an
            // empty Results1 gives null even when Results2 has values.
            Assert.Equal(2, new ControlSample { Results1 = "1;2;3", Results2 = "" }.ResultsStat.X);
            Assert.Null(new ControlSample { Results1 = "", Results2 = "1;2;3" }.ResultsStat);
        }

        [Fact]
        public void PatientEntryShowsItsExternalId()
        {
            // The text is last name, first name and, after a comma, the external ID; trailing
            // commas and spaces are trimmed before comparing.
            Assert.Equal("IVANOV IVAN, EXT-7", new PersonList { LastName = "IVANOV", FirstName = "IVAN", ExternalId = "EXT-7" }.ToString().TrimEnd(',', ' '));
        }

        [Fact]
        public void IntermediateValueKeepsTheResultThatWasEntered()
        {
            var positive = new EnumValueEx { Id = 55, Name = "POS" };
            var value = new EnumRefCharResultTypeValue(1, 2, "Ref", "REF", false, positive, new EnumResultType());

            // Setting the intermediate value clears ResultValue; entering positive again must
            // match the intermediate value without marking the result as changed from its
            // original.
            value.SetIntermediateValue();
            Assert.Null(value.ResultValue);
            value.ResultValue = positive;
            Assert.True(value.IsEqualsToIntermediateValue);
            Assert.False(value.IsNotOriginalValue);
        }

        [Fact]
        public void WorklistFilterExcludesTheTestsSelectedInTheAppliedSettings()
        {
            // old is applied first, then settings twice; the repeated apply must not duplicate any
            // test ID.
            var filter = new WorkListWorkplaceFilter();
            var old = new WorkListWorkplaceSettings();
            var settings = new WorkListWorkplaceSettings();
            var glucose = new TestFilter(1) { TestIds = { 101, 102 } };
            settings.FilterByTests.Add(glucose);
            filter.ApplyNewSettings(old);
            filter.ApplyNewSettings(settings);
            filter.ApplyNewSettings(settings);

            // Changes made after applying still show up: the filter follows the test filters of
            // the settings applied last, while additions to the replaced settings are ignored.
            glucose.TestIds.Add(103);
            old.FilterByTests.Add(new TestFilter(2) { TestIds = { 104 } });
            Assert.Equal(new long[] { 101, 102, 103 }, filter.WorkplaceFilterByTest.Items);

            // Clearing a test filter, adding one and removing it again in the applied settings are
            // each reflected at once in Items.
            glucose.TestIds.Clear();
            Assert.Empty(filter.WorkplaceFilterByTest.Items);
            var urea = new TestFilter(3) { TestIds = { 105 } };
            settings.FilterByTests.Add(urea);
            Assert.Equal(new long[] { 105 }, filter.WorkplaceFilterByTest.Items);
            settings.FilterByTests.Remove(urea);
            Assert.Empty(filter.WorkplaceFilterByTest.Items);
        }
    }
}
