using System.Collections.Generic;

namespace DriverUtils.PhysicalLayer
{
	/// <summary>
	/// Maps each ProtocolPhysicalLayer value to a pair of hardware level and settings types.
	/// </summary>
	public class ProtocolPhysicalLayerFactory
	{
		private readonly SimpleFactory<IHardwareLevel, ProtocolPhysicalLayer> _levelFactory = new SimpleFactory<IHardwareLevel, ProtocolPhysicalLayer>();
		private readonly SimpleFactory<IHardwareSettings, ProtocolPhysicalLayer> _settingsFactory = new SimpleFactory<IHardwareSettings, ProtocolPhysicalLayer>();

		/// <summary>
		/// Регистрирует соответствие имени типа ProtocolPhysicalLayer реализация интерфейса IHardwareLevel
		/// </summary>
		/// <typeparam name="TLevel">Тип реализации IHardwareLevel</typeparam>
		public void Register<TLevel, TSettings>(ProtocolPhysicalLayer type)
			where TLevel : IHardwareLevel, new()
			where TSettings : IHardwareSettings, new()
		{
			_levelFactory.Register<TLevel>(type);
			_settingsFactory.Register<TSettings>(type);
		}

		public IHardwareSettings CreateSettings(ProtocolPhysicalLayer layer)
		{
			return _settingsFactory.Create(layer);
		}

		/// <summary>
		/// Создает объект, поддерживающий интерфейс IHardwareLevel, для заданного имени типа
		/// </summary>
		/// <param name="layer">Имя типа</param>
		/// <returns>Объект, поддерживающий интерфейс IHardwareLevel</returns>
		public IHardwareLevel CreateLevel(ProtocolPhysicalLayer layer)
		{
			return _levelFactory.Create(layer);
		}

		/// <summary>
		/// Получает IEnumerable всех зарегистрированных имен типов.
		/// </summary>
		/// <returns>IEnumerable всех зарегистрированных имен типов.</returns>
		public IEnumerable<ProtocolPhysicalLayer> GetRegistredIDs()
		{
			return _levelFactory.GetRegistredIDs();
		}

		/// <summary>
		/// Uses the settings' own HardwareType. A null argument throws here, before the overload's
		/// null handling.
		/// </summary>
		public IHardwareLevel GetHardwareLevel(IHardwareSettings hardwareSettings)
		{
			return GetHardwareLevel(hardwareSettings.HardwareType, hardwareSettings);
		}

		public IHardwareLevel GetHardwareLevel(ProtocolPhysicalLayer harwareType, IHardwareSettings hardwareSettings)
		{
			var level = CreateLevel(harwareType);

			if (level != null)
			{
				// With no settings given, default settings for the type are created.
				if (hardwareSettings == null)
					hardwareSettings = CreateSettings(harwareType);

				level.Initialize(hardwareSettings);
			}

			return level;
		}
	}
}
