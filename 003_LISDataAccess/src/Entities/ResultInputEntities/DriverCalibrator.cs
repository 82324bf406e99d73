/*
 * Links a cell and a test to a numbered calibrator position.
 */
namespace LISDataAccess.Entities.ResultInputEntities
{
    public class DriverCalibrator
    {
        public long CellId { get; set; }

        public long TestId { get; set; }

        public int Position { get; set; }
    }
}
