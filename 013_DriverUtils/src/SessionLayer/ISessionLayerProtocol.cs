using DriverUtils.PhysicalLayer;
using System;
using System.Configuration;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Common contract of session protocols: start over an initialized hardware level, stop, and
	/// report lifecycle events.
	/// </summary>
	public interface ISessionLayerProtocol
	{
		event Action OnStarted;
		event Action OnStoped;

		ProtocolPhysicalLayer PhysicalLayer { get; }

		bool AreSettingsChanged(ApplicationSettingsBase settings);

		/// <summary>
		/// When ping is true, implementations may probe the peer on start. Some override it and
		/// always pass false.
		/// </summary>
		void Start(IHardwareLevel initializedHardwareLevel, bool ping);

		void Stop();
	}
}
