/*
 * Describes racks currently in work. Each RackInWorkData carries its rack id, type, status,
 * creation time, optional dimensions and fill direction, the device it belongs to, and its cells.
 * Each CellData has a Position and a Color, and optional links to a directive line, a method, a
 * control text or a test calibrator, plus a test card and patient fields.
 */
using System;
using LISDataAccess.Entities.DirectiveLineDeviceEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class RacksInWorkData
    {
        public RackInWorkData[] Racks { get; set; }

        /// <summary>
        /// The directive line, calibrator and control fields are all optional, so one cell shape
        /// can carry any of them or none.
        /// </summary>
        public class CellData
        {
            public long Id { get; set; }

            /// <summary>
            /// Null when no directive line is placed in the cell; DirectiveLineStatus is likewise
            /// nullable.
            /// </summary>
            public long? DirectiveLineId { get; set; }

            public DirectiveLineStatus? DirectiveLineStatus { get; set; }

            public long? MethodId { get; set; }

            public string SampleBarcode { get; set; }

            public string ControlText { get; set; }

            /// <summary>
            /// TestCalibratorId, CalibratorValue and CalibratorName describe a calibrator placed in
            /// the cell.
            /// </summary>
            public long? TestCalibratorId { get; set; }

            public double? CalibratorValue { get; set; }

            public string CalibratorName { get; set; }

            public int Position { get; set; }

            public string Color { get; set; }

            public DirectiveLineDeviceTestCardData TestCard { get; set; }

            public string LastName { get; set; }
            public string FirstName { get; set; }
            public string Patronymic { get; set; }
            public string ExternalId { get; set; }
            public string Department { get; set; }

        }

        /// <summary>
        /// One rack in work, with its own Id separate from the RackId of the rack definition.
        /// </summary>
        public class RackInWorkData
        {
            public long Id { get; set; }

            public long RackId { get; set; }

            public RackType Type { get; set; }

            public RackInWorkStatus Status { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public DateTime CreatedOn { get; set; }

            public int? Length { get; set; }
            public int? Height { get; set; }
            public int? Width { get; set; }

            public long IdDevice { get; set; }

            public string DeviceName { get; set; }

            public RackFillDirection? FillDirection { get; set; }

            public CellData[] Cells { get; set; }
        }
    }
}
