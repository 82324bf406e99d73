/*
 * Generic driver contracts: a host driver that is initialized from its settings and then started
 * on a hardware level that is already initialized, settings that expose the host driver's
 * settings, and a factory for records.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using CommonLib;
using DriverUtils.PhysicalLayer;

namespace DriverUtils
{
    public interface IHostDriver<in TSettings>
    {
        void Initialize(TSettings settings);
        void Start(IHardwareLevel initializedLevel, bool doPing);
        void Stop();
        bool IsStarted { get; }
    }

    public interface IDriverSettings<out THostSettings>
    {
        THostSettings HostDriverSettings { get; }
    }

    public interface IEntityCreator<TRecordBase>
    {
        TRecordBase Create();
    }
}
