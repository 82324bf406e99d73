/*
 * Carries the numeric value to save for one calibrator cell, identified by CellId.
 */
using LISDataAccess.Entities.ResultInputEntities;

namespace LISDataAccess.DataProviders.ResultInputProviders
{
    public class CalibratorSaveData
    {
        public long CellId { get; set; }

        public double Value { get; set; }
    }
}
