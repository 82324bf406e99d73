/*
 * Reads person lists by id, a patient's tests, and the results of one test for one patient.
 */
using System;
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.DataProviders.DynamicProviders
{
    public interface IDymamicPersonListDP : ICommonDP<DynamicPersonList, long>
    {
        IList<DynamicTestList> GetPatientTests(long patientId);

        /// <summary>
        /// Both date bounds are optional and default to null.
        /// </summary>
        List<DynamicTestResult> GetTestResults(long testId, long patientId, DateTime? @from = null,
            DateTime? to = null);
    }
}
