/*
 * Lightweight quality-control item holding research, method, biomaterial and test identifiers plus
 * up to four optional Stage records. Each stage has a status, an analytic series count and control
 * samples with four result arrays. Status is computed on every read rather than stored.
 */
using LISDataAccess.Entities.QualityControlEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public class ItemInfoLight
    {
        public long Id { get; set; }

        public long IdResearch { get; set; }

        public long IdMethod { get; set; }

        public long IdBiomaterial { get; set; }

        public long IdTest { get; set; }

        public string Method { get; set; }

        public string Test { get; set; }

        public int ResearchTestOrder { get; set; }

        /// <summary>
        /// Stage statuses go to QualityControlItem.GetStatus in the fixed order convergence,
        /// repeatence, control card building, operative; a stage left null is passed as a null
        /// status.
        /// </summary>
        public QualityControlItemStatus Status => QualityControlItem.GetStatus(
            ConvergenceStage?.Status,
            RepeatenceStage?.Status,
            ControlCardBuildingStage?.Status,
            OperativeControlStage?.Status);

        public class ControlSample
        {
            public long Id { get; set; }

            public long IdControlMaterial { get; set; }

            public long? IdSample { get; set; }

            public double? Xa { get; set; }

            public double[] Result1 { get; set; }
            public double[] Result2 { get; set; }
            public double[] Result3 { get; set; }
            public double[] Result4 { get; set; }
        }

        public class Stage
        {
            public long Id { get; set; }

            public QualityControlStageStatus Status { get; set; }

            public int AnaliticSerieCount { get; set; }

            public ControlSample[] ControlSamples { get; set; }
        }

        public Stage ConvergenceStage { get; set; }

        public Stage RepeatenceStage { get; set; }

        public Stage ControlCardBuildingStage { get; set; }

        public Stage OperativeControlStage { get; set; }
    }
}
