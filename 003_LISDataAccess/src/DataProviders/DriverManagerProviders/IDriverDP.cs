/*
 * Reads drivers by id, page or list, and their mappings: tests, devices, measure units, enum
 * values, biomaterials and antibiotics. Each of these mappings comes in two forms, one for a
 * single driver id and one for a set of system names.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.DataProviders.DriverManagerProviders
{
    public interface IDriverDP : IGetByIdDP<Driver, long>, IPagedDP<Driver, long>, IGetDP<Driver, long>
    {
        IEnumerable<DriverTestCollationEntity> GetDriverTestCollations(long idDriver);

        IEnumerable<DriverDevice> GetDriverDevices(long idDriver);

        IEnumerable<DriverMUCollactionEntity> GetDriverMeasureUnits(long idDriver);

        IEnumerable<DriverEnumValueCollationEntity> GetDriverEnumValues(long idDriver);

        /// <summary>
        /// GetDriverBiomaterials and GetDriverAntibiotics are overloaded: a long picks the
        /// single-driver entity list, a string sequence the system-name version.
        /// </summary>
        IEnumerable<DriverBiomaterialTypeCollactionEntity> GetDriverBiomaterials(long idDriver);

        IEnumerable<DriverAntibioticCollactionEntity> GetDriverAntibiotics(long idDriver);

        IEnumerable<DriverDeviceInfo> GetDriversDevices(IEnumerable<string> systemNames);

        IEnumerable<DriverEnumValueCollation> GetDriversEnumValues(IEnumerable<string> systemNames);

        IEnumerable<DriverMUCollation> GetDriversMeasureUnits(IEnumerable<string> systemNames);

        IEnumerable<DriverTestCollation> GetDriversTestCollations(IEnumerable<string> systemNames);

        IEnumerable<DriverBiomaterialTypeCollaction> GetDriverBiomaterials(IEnumerable<string> systemNames);

        IEnumerable<DriverAntibioticCollaction> GetDriverAntibiotics(IEnumerable<string> systemNames);

        /// <summary>
        /// This map has only the system-name form.
        /// </summary>
        IEnumerable<ComputationalTestFormula> GetComputationalTestsMap(IEnumerable<string> systemNames);

        /// <summary>
        /// Both group searches take the groups to search as input; the test id parameter of the
        /// second is named isTest.
        /// </summary>
        IEnumerable<DeviceMethodGroup> GetGroupsThatContainsMethod(IEnumerable<DeviceMethodGroup> searchInThisGroups, long idMethod);

        IEnumerable<DeviceMethodGroup> GetGroupsThatContainsTest(IEnumerable<DeviceMethodGroup> searchInThisGroups, long isTest);

        /// <summary>
        /// Combines driver test collations with method groups into report rows.
        /// </summary>
        IEnumerable<ReportTestCollation> GetTestsCollationReportData(IEnumerable<DriverTestCollationEntity> driverTests, IEnumerable<DeviceMethodGroup> driverMethodGroups);

        IEnumerable<DriverTestCollationSE> GetSpecialEditionDriversTestCollations(IEnumerable<string> systemNames);
    }
}
