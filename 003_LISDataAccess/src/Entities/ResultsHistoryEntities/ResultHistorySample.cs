/*
 * A sample in result history with a barcode, an optional rejection date, a current flag, and an
 * observable result list created empty that cannot be replaced.
 */
using System;
using System.Collections.ObjectModel;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResultsHistoryEntities
{
    public class ResultHistorySample : BasicEntity
    {
        public string SampleBarcode { get; set; }

        public DateTime? RejectionDate { get; set; }

        public bool IsCurrent { get; set; }

        public ObservableCollection<HistoryTestResult> Results { get; private set; }

        public ResultHistorySample()
        {
            Results = new ObservableCollection<HistoryTestResult>();
        }
    }
}
