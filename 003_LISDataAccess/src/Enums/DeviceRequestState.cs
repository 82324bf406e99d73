/*
 * Device request states: SendOrder (0, the default), WaitingForResults and AskResults.
 */
namespace LISDataAccess.Enums
{
	public enum DeviceRequestState
	{
		SendOrder,
		WaitingForResults,
		AskResults
	}
}
