/*
 * Contract for a byte transport: initialize with settings, then Start, Write and Stop, with
 * received text, received bytes, start and stop reported through events.
 */
using System;

namespace DriverUtils.PhysicalLayer
{
	public interface IHardwareLevel
	{
		void Initialize(IHardwareSettings settings);
		void Start();
		void Write(Byte message);
		void Write(Byte[] message);
		void Stop();

		event Action<string> OnRead;
		event Action<Byte[], int> OnReadBytes;
		event Action OnStarted;
		event Action OnStoped;
	}
}
