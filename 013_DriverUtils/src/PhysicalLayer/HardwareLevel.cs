/*
 * Base for transport levels typed by their settings class. Initialize stores the settings, and
 * subclasses implement Start, Write and Stop. Subclasses report data and connection changes
 * through the protected raise and Go helpers, which fire the events only when handlers are
 * attached.
 */
using System;

namespace DriverUtils.PhysicalLayer
{
	public abstract class HardwareLevel<TSettings> : IHardwareLevel
		where TSettings : class, IHardwareSettings
	{
		protected TSettings settings;

		public abstract void Start();
		public abstract void Write(byte[] message);
		public abstract void Stop();

		public virtual void Initialize(IHardwareSettings hardwareSettings)
		{
			// Calling Initialize again first stops the running session, since settings is null
			// only before the first call. A settings object of another type fails the cast below
			// with InvalidCastException.
			if (settings != null) Stop();

			settings = (TSettings)hardwareSettings;
		}

		public void Write(byte message)
		{
			Write(new[] { message });
		}


		public event Action<string> OnRead;
		protected bool isOnRead { get { return (OnRead != null); } }

		public event Action<byte[], int> OnReadBytes;
		protected bool isOnReadBytes { get { return (OnReadBytes != null); } }

		public event Action OnStarted;
		public event Action OnStoped;

		protected virtual void GoInactive()
		{
			if (OnStoped != null)
				OnStoped();
		}

		protected virtual void GoActive()
		{
			if (OnStarted != null)
				OnStarted();
		}

		protected void raiseOnReadBytes(byte[] bytes, int len)
		{
			if (OnReadBytes != null)
				OnReadBytes(bytes, len);
		}

		protected void raiseOnRead(string message)
		{
			if (OnRead != null)
				OnRead(message);
		}

	}
}
