/*
 * Supplies driver configuration for devices: device lists plus test, enum, measure-unit,
 * biomaterial, antibiotic and bacteria collations. The non-paged collection methods query
 * DriverManagerRest.Instance first and hand a non-empty answer to JsonFilesHelper.AddData under a
 * fixed JSON file name. A null or empty answer makes the method read that same name back through
 * JsonFilesHelper.GetData instead, so a fallback returns whatever is stored under that name, such
 * as data saved by an earlier successful call. The entity-style members (Get, GetPage, Count,
 * GetById, GetAll) and the paged overloads other than the enum one return empty lists, zero or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessWeb.Rest;
using LISDataAccess.DataProviders.DriverManagerProviders;
using System.ComponentModel;
using DataAccessBase.Providers;
using CommonLib;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.TestEntities;
using DataAccessBase;
using DataAccessBase.DataFilters;

namespace DataAccessWeb
{
    /// <summary>
    /// GetEntities and GetPageEntities are virtual, so a derived class can give Get and GetPage
    /// real data. Count stays bound to the private CountEntities.
    /// </summary>
    public class DriverDataProvider : IDriverDP
    {
        /// <summary>
        /// The REST-backed methods below use one of these names both to save and to read back, so a
        /// method's save and fallback read must keep naming the same file.
        /// </summary>
        static string _devices = "devices.json";
        static string _tests = "tests.json";
        static string _enums = "enums.json";
        static string _mu = "mu.json";
        static string _biomaterials = "biomaterials.json";
        static string _fullTests = "additional.json";
        static string _antibiotics = "antibiotics.json";
        static string _bacteries = "bacteries.json";
        /// <summary>
        /// Base source for both Get overloads; it returns a new empty list here, so Get yields an
        /// empty list unless a subclass overrides this method.
        /// </summary>
        protected virtual IList<Driver> GetEntities(ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            List<Driver> returnList = new List<Driver>();
            return returnList;
        }

        /// <summary>
        /// Backs GetPage and receives GetPage's arguments unchanged; this version returns a new
        /// empty list.
        /// </summary>
        protected virtual IList<Driver> GetPageEntities(int startIndex, int count, ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            List<Driver> returnList = new List<Driver>();
            return returnList;
        }

        /// <summary>
        /// Private and non-virtual, so Count returns 0 even in a subclass that overrides
        /// GetEntities to return rows.
        /// </summary>
        private int CountEntities(IEnumerable<IFilterValue> filterData)
        {
            return 0;
        }

        /// <summary>
        /// Returns null for any id, so callers must handle a missing driver.
        /// </summary>
        public virtual Driver GetById(long entityId)
        {
            return null;
        }

        public IList<Driver> GetAll()
        {
            var data = new List<Driver>();
            return data;
        }

        public IList<Driver> GetAll(ListSortDirection? sortDirection, string field)
        {
            var data = new List<Driver>();
            return data;
        }


        /// <summary>
        /// Forwards through the virtual GetEntities; the filter-only overload below passes null for
        /// both sort arguments.
        /// </summary>
        public IList<Driver> Get(ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            var data = GetEntities(sortDirection, sortField, filterData);
            return data;
        }

        public IList<Driver> Get(IEnumerable<IFilterValue> filterData)
        {
            var data = GetEntities(null, null, filterData);
            return data;
        }

        /// <summary>
        /// Goes through the private CountEntities, so the result is 0 for any filter, including
        /// null.
        /// </summary>
        public int Count(IEnumerable<IFilterValue> filterData)
        {
            var data = CountEntities(filterData);
            return data;
        }

        public IList<Driver> GetPage(int startIndex, int count, ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            var data = GetPageEntities(startIndex, count, sortDirection, sortField, filterData);
            return data;
        }

        /// <summary>
        /// This per-driver lookup and the others in this group that take a numeric driver id each
        /// return a new empty list.
        /// </summary>
        public IEnumerable<DriverTestCollationEntity> GetDriverTestCollations(long idDriver)
        {
            return new List<DriverTestCollationEntity>();
        }

        public IEnumerable<DriverDevice> GetDriverDevices(long idDriver)
        {
            return new List<DriverDevice>();
        }

        public IEnumerable<DriverMUCollactionEntity> GetDriverMeasureUnits(long idDriver)
        {
            return new List<DriverMUCollactionEntity>();
        }


        public IEnumerable<DriverEnumValueCollationEntity> GetDriverEnumValues(long idDriver)
        {
            return new List<DriverEnumValueCollationEntity>();
        }

        public IEnumerable<DriverBiomaterialTypeCollactionEntity> GetDriverBiomaterials(long idDriver)
        {
            return new List<DriverBiomaterialTypeCollactionEntity>();
        }

        public IEnumerable<DriverAntibioticCollactionEntity> GetDriverAntibiotics(long idDriver)
        {
            return new List<DriverAntibioticCollactionEntity>();
        }

        #region Restfull separated

        /// <summary>
        /// If the requested names include the literal "123456789", a single fixed DriverDeviceInfo
        /// with Id and IdDriver set to 1 is returned at once, skipping the REST call, the log line
        /// and the file cache.
        /// </summary>
        public IEnumerable<DriverDeviceInfo> GetDriversDevices(IEnumerable<string> systemNames)
        {
            List<DriverDeviceInfo> list = new List<DriverDeviceInfo>();
            if (systemNames.Contains("123456789"))
            {
                list.Add(new DriverDeviceInfo() { SystemName = "123456789", DriverSystemName = "123456789", Id = 1, IdDriver = 1, Name = "TEG5000FILE" });
                return list;
            }

            // Logged just before the REST call, so the log shows that the fixed-entry branch was
            // not taken.
            ApplicationLogger.Information("Now we will start with rest");
            IEnumerable<DriverDeviceInfo> returnValue = DriverManagerRest.Instance.GetDriversDevices(systemNames);
            // Example: REST returns 3 devices, so they are saved under devices.json and returned.
            // REST returns null and the file holds 2, so those 2 are returned. If both are empty,
            // the original null or empty REST value is returned.
            if (returnValue != null && returnValue.Count() > 0)
            {
                // The REST answer is saved as a list, but the method still returns the REST
                // sequence itself, not the saved list.
                JsonFilesHelper.AddData(_devices, returnValue.ToList());
            }
            else
            {
                // The fallback read uses the same name as the save above. A null or empty file
                // result leaves returnValue as the REST value, which may itself be null.
                List<DriverDeviceInfo> ret = JsonFilesHelper.GetData<DriverDeviceInfo>(_devices);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }
            return returnValue;
        }

        public IEnumerable<DriverEnumValueCollation> GetDriversEnumValues(IEnumerable<string> systemNames)
        {
            // Delegates to the paged overload with page 0, which performs the REST call and file
            // handling.
            return GetDriversEnumValues(systemNames, 0); ;
        }

        public IEnumerable<DriverEnumValueCollation> GetDriversEnumValues(IEnumerable<string> systemNames, int pagenum)
        {
            // Follows the same save-or-fallback sequence as GetDriversDevices, using enums.json,
            // but has no special-case name check.
            IEnumerable<DriverEnumValueCollation> returnValue = DriverManagerRest.Instance.GetDriverEnums(systemNames);
            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_enums, returnValue.ToList());
            }
            else
            {
                List<DriverEnumValueCollation> ret = JsonFilesHelper.GetData<DriverEnumValueCollation>(_enums);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }
            return returnValue;
        }

        public IEnumerable<DriverMUCollation> GetDriversMeasureUnits(IEnumerable<string> systemNames)
        {
            // Follows the same save-or-fallback sequence with mu.json. Only this non-paged
            // overload calls REST; the paged overload below returns an empty list.
            IEnumerable<DriverMUCollation> returnValue = DriverManagerRest.Instance.GetDriversMeasureUnits(systemNames);
            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_mu, returnValue.ToList());
            }
            else
            {
                List<DriverMUCollation> ret = JsonFilesHelper.GetData<DriverMUCollation>(_mu);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }
            return returnValue;
        }

        public IEnumerable<DriverMUCollation> GetDriversMeasureUnits(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverMUCollation>();
        }

        public IEnumerable<DriverTestCollation> GetDriversTestCollations(IEnumerable<string> systemNames)
        {
            // Follows the same save-or-fallback sequence with tests.json; the paged overload below
            // returns an empty list instead.
            IEnumerable<DriverTestCollation> returnValue = DriverManagerRest.Instance.GetDriversTestCollations(systemNames);
            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_tests, returnValue.ToList());
            }
            else
            {

                List<DriverTestCollation> ret = JsonFilesHelper.GetData<DriverTestCollation>(_tests);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }


            return returnValue;
        }

        public IEnumerable<DriverTestCollation> GetDriversTestCollations(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverTestCollation>();
        }

        /// <summary>
        /// Delegates to the paged overload with page 0, which returns an empty list, so
        /// special-edition collations never touch REST or a file.
        /// </summary>
        public IEnumerable<DriverTestCollationSE> GetSpecialEditionDriversTestCollations(IEnumerable<string> systemNames)
        {
            return GetSpecialEditionDriversTestCollations(systemNames, 0);
        }

        public IEnumerable<DriverTestCollationSE> GetSpecialEditionDriversTestCollations(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverTestCollationSE>();
        }

        public IEnumerable<DriverBiomaterialTypeCollaction> GetDriverBiomaterials(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverBiomaterialTypeCollaction>();
        }

        public IEnumerable<DriverBiomaterialTypeCollaction> GetDriverBiomaterials(IEnumerable<string> systemNames)
        {
            // Follows the same save-or-fallback sequence with biomaterials.json.
            IEnumerable<DriverBiomaterialTypeCollaction> returnValue = DriverManagerRest.Instance.GetDriverBiomaterials(systemNames);
            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_biomaterials, returnValue.ToList());
            }
            else
            {

                List<DriverBiomaterialTypeCollaction> ret = JsonFilesHelper.GetData<DriverBiomaterialTypeCollaction>(_biomaterials);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }

            return returnValue;
        }

        public IEnumerable<DriverAntibioticCollaction> GetDriverAntibiotics(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverAntibioticCollaction>();
        }

        public IEnumerable<DriverAntibioticCollaction> GetDriverAntibiotics(IEnumerable<string> systemNames)
        {
            // Follows the same save-or-fallback sequence with antibiotics.json.
            IEnumerable<DriverAntibioticCollaction> returnValue = DriverManagerRest.Instance.GetDriverAntibiotics(systemNames);

            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_antibiotics, returnValue.ToList());
            }
            else
            {

                List<DriverAntibioticCollaction> ret = JsonFilesHelper.GetData<DriverAntibioticCollaction>(_antibiotics);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }

            return returnValue;
        }

        #region Bacteries

        public IEnumerable<DriverBacterieCollaction> GetDriverBacteries(IEnumerable<string> systemNames, int pagenum)
        {
            return new List<DriverBacterieCollaction>();
        }

        public IEnumerable<DriverBacterieCollaction> GetDriverBacteries(IEnumerable<string> systemNames)
        {
            // Follows the same save-or-fallback sequence with bacteries.json.
            IEnumerable<DriverBacterieCollaction> returnValue = DriverManagerRest.Instance.GetDriverBacteries(systemNames);

            if (returnValue != null && returnValue.Count() > 0)
            {
                JsonFilesHelper.AddData(_bacteries, returnValue.ToList());
            }
            else
            {

                List<DriverBacterieCollaction> ret = JsonFilesHelper.GetData<DriverBacterieCollaction>(_bacteries);
                if (ret != null && ret.Count() > 0)
                {
                    returnValue = ret;
                }
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// This method and the group and report methods after it return new empty lists whatever
        /// their arguments.
        /// </summary>
        public IEnumerable<ComputationalTestFormula> GetComputationalTestsMap(IEnumerable<string> systemNames)
        {
            return new List<ComputationalTestFormula>();
        }

        public IEnumerable<DeviceMethodGroup> GetGroupsThatContainsMethod(IEnumerable<DeviceMethodGroup> searchInThisGroups, long idMethod)
        {
            return new List<DeviceMethodGroup>();
        }

        public IEnumerable<DeviceMethodGroup> GetGroupsThatContainsTest(IEnumerable<DeviceMethodGroup> searchInThisGroups, long idTest)
        {
            return new List<DeviceMethodGroup>();
        }

        public IEnumerable<ReportTestCollation> GetTestsCollationReportData(
            IEnumerable<DriverTestCollationEntity> driverTests,
            IEnumerable<DeviceMethodGroup> driverMethodGroups)
        {
            return new List<ReportTestCollation>();
        }

        #endregion
    }
}
