/*
 * Module identified by a Guid that reports its info and runs Calculate on a dto, returning a bool.
 */
using System;

namespace LISDataAccess.Entities.AutoCalcEntities
{
	public interface IAutoCalcModule
	{
		Guid ModuleInternalId { get; }
		AutoCalcModuleInfo GetInfo();
		bool Calculate(CalculateDto dto);
	}
}
