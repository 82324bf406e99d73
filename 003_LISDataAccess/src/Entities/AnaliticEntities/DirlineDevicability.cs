/*
 * Three values: None, CanBeDeviced and IsOnDevice; None is 0, the default of an unset field.
 */
using DataAccessBase;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.ResultTypeEntities.Enum;

// ReSharper disable once CheckNamespace
namespace LISDataAccess.Entities.AnaliticEntities
{
	public enum DirlineDevicability
	{
		None,
		CanBeDeviced,
		IsOnDevice
	}
}
