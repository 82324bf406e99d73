/*
 * Request to store quality-control results for one control type and analytic series count. Each
 * item names its method, test and optional stage, and lists, per control material, an optional
 * control sample id and a Results array of doubles.
 */
namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public class SaveResultsData
    {
        public int AnalyticSerieCount { get; set; }

        public ControlType WorkType { get; set; }

        public Item[] Items { get; set; }

        /// <summary>
        /// Splits repeatence into two phases and adds control card building, so Operative sits at a
        /// different position than in PassGroupToWorkData.ControlType.
        /// </summary>
        public enum ControlType
        {
            Convergence,
            RepeatencePhaseOne,
            RepeatencePhaseTwo,
            ControlCardBuilding,
            Operative
        }

        public class ControlSample
        {
            public long IdControlMaterial { get; set; }

            public long? IdControlSample { get; set; }

            public double[] Results { get; set; }
        }

        public class Item
        {
            public long Id { get; set; }

            public long IdMethod { get; set; }

            public long IdTest { get; set; }

            public long? IdStage { get; set; }

            public ControlSample[] ControlSamples { get; set; }
        }
    }
}
