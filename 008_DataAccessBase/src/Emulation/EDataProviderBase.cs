/*
 * Specializes the data provider base with XmlSource as its data context. XmlSource holds no state
 * and its Dispose does nothing, so the per-call context each provider method creates and disposes
 * has nothing to release.
 */
using System;
using System.Xml.Serialization;
using DataAccessBase.Providers;

namespace DataAccessBase.Emulation
{
    public abstract class EDataProviderBase<TEntityDA, TEntityDB, TId> : ADataProviderBase<XmlSource, TEntityDA, TEntityDB, TId>
        where TEntityDA : class, IBasicEntity<TId>, new()
        where TEntityDB : class, IIdEntity<TId>, new()
    {
        protected override XmlSource createDataContext()
        {
            return new XmlSource();
        }
    }

    public class XmlSource : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
