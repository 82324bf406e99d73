using System;
using System.Collections.Generic;
using System.Linq;

namespace DriverUtils
{
	/// <summary>
	/// Creates instances of the types registered under an id. Registrations are shared by every
	/// user of one factory and may come from several threads, so they are guarded by cs.
	/// </summary>
	public class SimpleFactory<TBase, TId>
	{
		private readonly Dictionary<TId, Func<TBase>> _creators = new Dictionary<TId, Func<TBase>>();
		private readonly object cs = new object();

		/// <summary>
		/// A second registration under the same id replaces the first.
		/// </summary>
		public void Register<T>(TId id) where T : TBase, new()
		{
			lock (cs)
				_creators[id] = () => new T();
		}

		/// <summary>
		/// Returns null (default) for an id nothing is registered under.
		/// </summary>
		public TBase Create(TId id)
		{
			Func<TBase> creator;
			lock (cs)
				if (!_creators.TryGetValue(id, out creator))
					return default(TBase);
			return creator();
		}

		public IEnumerable<TId> GetRegistredIDs()
		{
			lock (cs)
				return _creators.Keys.ToArray();
		}
	}
}
