/*
 * Bundles samples, per-method control texts, test calibrators and a MethodSampleRepetition map.
 * Each collection getter creates an empty array or dictionary on first read when the backing field
 * is null and stores it. Readers therefore never see null, and assigning null just leads to a
 * fresh empty collection on the next read.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class SamplesAndControlsData
    {
        private SampleData[] _samples;

        public SampleData[] Samples
        {
            get => _samples ?? (_samples = new SampleData[0]);
            set => _samples = value;
        }

        public class MethodControlData
        {
            public long MethodId { get; set; }

            public string ControlText { get; set; }
        }

        private MethodControlData[] _controls;

        public MethodControlData[] Controls
        {
            get => _controls ?? (_controls = new MethodControlData[0]);
            set => _controls = value;
        }

        private Dictionary<long, int> _methodSampleRepetition;

        /// <summary>
        /// The created dictionary is stored and returned by reference, so entries added through the
        /// getter stay on this object.
        /// </summary>
        public Dictionary<long, int> MethodSampleRepetition
        {
            get => _methodSampleRepetition ?? (_methodSampleRepetition = new Dictionary<long, int>());
            set => _methodSampleRepetition = value;
        }

        public class TestCalibratorData
        {
            public long MethodId { get; set; }

            public long TestId { get; set; }

            public string TestName { get; set; }
        }

        private TestCalibratorData[] _calibrators;

        /// <summary>
        /// Each TestCalibratorData pairs a method id and test id with the test name.
        /// </summary>
        public TestCalibratorData[] Calibrators
        {
            get => _calibrators ?? (_calibrators = new TestCalibratorData[0]);
            set => _calibrators = value;
        }


    }
}
