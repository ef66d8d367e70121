/*
 * Keeps one process-wide unit system, which pairs domains with the units they are shown in, and
 * notifies subscribers whenever it is assigned.
 */
using System;
using System.Collections.Generic;

namespace EFCore
{
	public static class CoreContext
	{
		private static UnitSystem currentUnitSystem;
		public static UnitSystem CurrentUnitSystem
		{
			get { return currentUnitSystem; }
			set
			{
				currentUnitSystem = value;
				// Raised on every assignment, even of the same instance or null, with a null
				// sender.
				CurrentUnitSystemChanged?.Invoke(null, EventArgs.Empty);
			}
		}

		public static event EventHandler CurrentUnitSystemChanged;
	}

	/// <summary>  The units of measure in which each domain is shown  </summary>
	public class UnitSystem
	{
		public List<DomainInUS> Domains { get; } = new List<DomainInUS>();
	}

	public class DomainInUS
	{
		public Domain _Domain { get; set; }
		public UOM _UOM { get; set; }
	}

	public class Domain
	{
		public long _SystemId { get; set; }
	}

	public class UOM
	{
		public string Symbol { get; set; }
	}
}
