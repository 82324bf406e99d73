/*
 * Holds a quality-control stage and the statistics used to judge control results.
 * QualityControlStage stamps its begin and end times as its status moves to InWork or to Success
 * or Failure, and notifies the properties that depend on status. ResultStat computes a series' X,
 * S, Cv, Sum and, when Xa is given, bias B, once at construction. ResultStatDetailed adds the X±S,
 * X±2S and X±3S limits, places each value in a band as a DetailedResult, and gives Y limits
 * covering the values and the bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Entities.Base;
using LISDataAccess.Enums;
using Utilities.Helpers;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class QualityControlStage : BasicEntity, IQualityControlStage
    {
        private QualityControlStageStatus _status;

        public long IdQualityControlItem { get; set; }
        public QualityControlStageType Type { get; set; }
        public string User { get; set; }
        public DateTime? DateBegin { get; set; }
        public DateTime? DateEnd { get; set; }
        public int AnalyticSerieCount { get; set; } 
        public List<ControlSample> ControlSamples { get; set; }
        public OperativeControlStageStatus OperativeControlStatus { get; set; }

        public QualityControlStageStatus Status
        {
            get { return _status; }
            set
            {
                // Timestamps use local DateTime.Now and are set only on an actual change.
                // Re-entering InWork overwrites DateBegin, and moving between Success and Failure
                // overwrites DateEnd. Other statuses leave both dates as they were.
                if (_status != value)
                {
                    _status = value;
                    if (_status == QualityControlStageStatus.InWork)
                    {
                        DateBegin = DateTime.Now;
                    }
                    else if (_status == QualityControlStageStatus.Success || _status == QualityControlStageStatus.Failure)
                    {
                        DateEnd = DateTime.Now;
                    }

                    // DateBegin, DateEnd and both status flags are notified on every change, since
                    // any of them may follow from the new status.
                    OnPropertyChanged(o => Status);
                    OnPropertyChanged(o => DateBegin);
                    OnPropertyChanged(o => DateEnd);
                    OnPropertyChanged(o => IsInitializing);
                    OnPropertyChanged(o => IsOperativeControlFailure);
                }
            }
        }

        public object AdditionalInfo { get; set; }

        public bool IsInitializing
        {
            get { return Status == QualityControlStageStatus.Initializing; }
        }

        public bool IsOperativeControlFailure
        {
            get { return Status == QualityControlStageStatus.Failure; }
        }

        public QualityControlStage()
        {
            // Series count defaults to 10 until the caller sets another.
            AnalyticSerieCount = 10;
            ControlSamples = new List<ControlSample>();
        }


    }


    public class ResultStat
    {
        /// <summary>
        /// Kept by reference, not copied. The statistics are fixed in the constructor, but
        /// DetailedResults, Ymin and Ymax read the array later, so changing its contents after
        /// construction makes them disagree.
        /// </summary>
        protected readonly double[] Values;

        public double? Xa { get; private set; }

        public double X { get; private set; }
        public double S { get; private set; }
        public double Cv { get; private set; }
        public double? B { get; private set; }
        public double Sum { get; private set; }

        public bool CheckBias(double bRange)
        {
            // Without Xa there is no bias, so this throws instead of returning false. The range is
            // inclusive at both ends: with bRange 2, a B of -2 or 2 passes and 2.1 fails.
            if (!B.HasValue) throw new ApplicationException("can not check bias");
            return (B >= -bRange && B <= bRange);

        }

        private void Calculate()
        {
            CalculationsHelper.CoefficientOfVariation(Values, out double x, out double s, out double cv);
            X = x;
            S = s;
            Cv = cv;
            // B stays null when no Xa is given; otherwise it is CalculationsHelper.RelativeBias of
            // x against Xa.
            B = Xa == null ? (double?)null : CalculationsHelper.RelativeBias(x, Xa.Value);
            Sum = Values.Sum();
        }

        public ResultStat(double[] values, double? xa)
        {            
            Values = values;
            Xa = xa;
            Calculate();
        }
    }
    public class ResultStatDetailed : ResultStat
    {
        private const double Eps = 0.0000001;

        public DetailedResult[] DetailedResults
        {
            get
            {
                // Built on first read and cached, so later reads return the same array.
                if (_detailedResults == null)
                {
                    var results = new List<DetailedResult>();
                    // Indexes are 1-based, in array order.
                    int index = 1;
                    foreach (var resultValue in Values)
                    {
                        var result = new DetailedResult
                        {
                            Index = index++,
                            Value = resultValue,
                            Xx = resultValue - X
                        };

                        // Checked from the widest band inward, and each limit is exclusive, so a
                        // value exactly on a limit falls in the inner band. Example with X 10 and
                        // S 1: 10.5 is InXs, 11.5 and 12 are InX2S, 12.5 is InX3S, 13.1 is
                        // AwayFromX3S. When S is 0, any value other than X is AwayFromX3S.
                        if (resultValue > Xplus3S || resultValue < Xminus3S)
                        {
                            result.Status = DetailResultStatus.AwayFromX3S;
                        }
                        else if (resultValue > Xplus2S || resultValue < Xminus2S)
                        {
                            result.Status = DetailResultStatus.InX3S;
                        }
                        else if (resultValue > XplusS || resultValue < XminusS)
                        {
                            result.Status = DetailResultStatus.InX2S;
                        }
                        else
                        {
                            result.Status = DetailResultStatus.InXs;
                        }

                        results.Add(result);

                    }

                    _detailedResults = results.ToArray();
                }

                
                return _detailedResults;
            }
        }

        /// <summary>
        /// Nullable in type only: X and S are never null, so these limits always have a value.
        /// </summary>
        public double? XplusS
        {
            get { return X + S; }
        }

        public double? Xplus2S
        {
            get { return X + 2 * S; }
        }

        public double? Xplus3S
        {
            get { return X + 3 * S; }
        }

        public double? XminusS
        {
            get { return X - S; }
        }

        public double? Xminus2S
        {
            get { return X - 2 * S; }
        }

        public double? Xminus3S
        {
            get { return X - 3 * S; }
        }

        /// <summary>
        /// The smaller of the lowest value and X - 3S. When S is within Eps of zero, X - 5 is used
        /// instead. Example: X 10, S 0 and all values 10 give Ymin 5 and Ymax 15. Values.Min throws
        /// on an empty array.
        /// </summary>
        public double Ymin => Math.Min(Values.Min(), Math.Abs(S - 0) > Eps ? X - 3 * S : X - 5);

        /// <summary>
        /// Mirror of Ymin: the larger of the highest value and X + 3S, with X + 5 used when S is
        /// about zero.
        /// </summary>
        public double Ymax => Math.Max(Values.Max(), Math.Abs(S - 0) > Eps ? X + 3 * S : X + 5);

        private DetailedResult[] _detailedResults = null;

        public ResultStatDetailed(double[] values, double? xa) : base(values, xa)
        {
            
        }
        
    }

    public class DetailedResult
    {
        public int Index { get; set; }

        public double Value { get; set; }

        /// <summary>
        /// Deviation of the value from the series' X; Xx2 is its square.
        /// </summary>
        public double Xx { get; set; }

        public double Xx2 { get { return Xx*Xx; } }

        public DetailResultStatus Status { get; set; }
        
    }


}
