/*
 * Barcoded line that reports whether its sample barcode is empty.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.SamplingEntities
{
	public interface ISamplingLine : IBarcodableEntity
	{
		bool IsBarcodeSampleEmpty { get; }
	}
}
