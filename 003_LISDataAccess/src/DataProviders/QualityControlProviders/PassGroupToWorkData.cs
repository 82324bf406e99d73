/*
 * Request to put quality-control items into work: a control type, an analytic series count, items
 * identified by research, biomaterial, method and test, and sample barcodes each tied to a control
 * material.
 */
namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public class PassGroupToWorkData
    {
        public ControlType WorkType { get; set; }
        public int AnalyticSerieCount { get; set; }

        public Item[] Items { get; set; }

        public SampleData[] Samples { get; set; }

        /// <summary>
        /// Has three members; SaveResultsData.ControlType is a separate enum with a different
        /// member list, so the numeric values of the two do not line up.
        /// </summary>
        public enum ControlType
        {
            Convergence,
            Repeatence,
            Operative,
        }

        public class SampleData
        {
            public string SampleBarcode { get; set; }
            public long IdControlMaterial { get; set; }
        }

        public class Item
        {
            public long Id { get; set; }
            public long IdResearch { get; set; }
            public long IdBiomaterial { get; set; }
            public long IdMethod { get; set; }
            public long IdTest { get; set; }
        }
    }
}
