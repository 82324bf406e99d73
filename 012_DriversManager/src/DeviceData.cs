using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DriversBase;
using Utilities.Helpers;
using System.Reflection;

namespace DriversManager
{
    public class DeviceData
    {
        private DriverRegistrationData _parentDriverRegistration;
        private Object _settings;
        private string _settingsType;
        private string _settingsAssembly;
        private string _settingsData;

        /// <summary>
        /// Имя устройства
        /// </summary>
        [XmlAttribute]
        public String Name { get; set; }

        /// <summary>
        /// Системное имя устройства
        /// </summary>
        [XmlAttribute]
        public String SystemName { get; set; }

        /// <summary>
        /// Режим работы устройства
        /// </summary>
        [XmlAttribute]
        public DeviceWorkMode WorkMode { get; set; }

        [XmlAttribute]
        public DeviceOptions Options { get; set; }

        [XmlAttribute]
        public DeviceAddressType AddressType { get; set; }

        [XmlAttribute]
        public Int64 AutoCreateDirectiveIdDepartment { get; set; }

        /// <summary>
        /// Заполняется автоматически при устанвке/получении значения Settings
        /// </summary>
        public String SettingsType
        {
            get
            {
                return this._settingsType;
            }
            set
            {
                this._settingsType = value;
                this.DeserializeSettings();
            }
        }

        /// <summary>
        /// Заполняется автоматически при устанвке/получении значения Settings
        /// </summary>
        public String SettingsAssembly
        {
            get
            {
                return this._settingsAssembly;
            }
            set
            {
                this._settingsAssembly = value;
                this.DeserializeSettings();
            }
        }

        public String SettingsData
        {
            get
            {
                // Reading serializes the current settings and caches the XML, so the text always
                // reflects the live object; with no live object it returns the stored XML.
                return this.SerializeSettings() ?? this._settingsData;
            }
            set
            {
                this._settingsData = value;
                this.DeserializeSettings();
            }
        }

        /// <summary>
        /// Устанавливается автоматически драйвер регистрации при его получении из DriverRegistration
        /// </summary>
        [CloneType(CloneType.Deep)]
        public DriverRegistrationData ParentDriverRegistration
        {
            get
            {
                return this._parentDriverRegistration;
            }
            set
            {
                this._parentDriverRegistration = value;

                // Restores the settings object from the stored XML, so SettingsAssembly,
                // SettingsType and SettingsData must already be set, and the assembly must be
                // among the loaded MEF assemblies.
                Assembly assembly = DriverManager.MefAssemblies.FirstOrDefault(o => o.FullName == this.SettingsAssembly);
                if (assembly == null)
                {
                    // Setting the parent fails, rather than leaving settings empty, when the
                    // stored assembly or type cannot be found.
                    throw new ArgumentOutOfRangeException("SettingsAssembly = " + this.SettingsAssembly);
                }

                Type settingsType = assembly.GetTypes().FirstOrDefault(o => o.FullName == this.SettingsType);

                if (settingsType == null)
                {
                    throw new ArgumentOutOfRangeException("SettingsType = " + this.SettingsType);
                }

                // The live settings object, if any, is serialized first; otherwise a null stored XML
                // makes StringReader throw, so a device with no settings data cannot take a parent this way.
                using (StringReader sr = new StringReader(this.SettingsData))
                {
                    XmlSerializer xs = new XmlSerializer(settingsType);
                    this._settings = xs.Deserialize(sr);
                }

                // Options are pushed to the driver only after the settings are rebuilt, because
                // they are passed the new object.
                value?.DriverRegistration.ApplyOptions(this.Settings);
            }
        }

        /// <summary>
        /// При установке значения происходит обновление значений
        /// SettingsAssembly и SettingsType
        /// </summary>
        [XmlIgnore]
        public Object Settings
        {
            get
            {
                return this._settings;
            }
            set
            {
                // Assigning null keeps the previous assembly and type names, which the parent
                // setter later uses to look up the type.
                this._settings = value;
                if (this._settings != null)
                {
                    this._settingsAssembly = this._settings.GetType().Assembly.FullName;
                    this._settingsType = this._settings.GetType().FullName;
                }
            }
        }

        private String SerializeSettings()
        {
            if (this._settings != null)
            {
                using (StringWriter writer = new StringWriter())
                {
                    XmlSerializer xs = new XmlSerializer(this._settings.GetType());
                    xs.Serialize(writer, this._settings);
                    // Caching here means a later parent assignment deserializes the most recently
                    // read state.
                    return this._settingsData = writer.ToString();
                }
            }

            return null;
        }

        private void DeserializeSettings()
        {
        }

        [XmlIgnore]
        public Int64? Lpu { get; set; }

        [XmlIgnore]
        public Int64? Department { get; set; }

        [XmlIgnore]
        public Int64? Divisions { get; set; }

        // Заполняется IsolatedManager-ом. Для изоляторов без СПО контроля 
        // IsolatedWorker-а состовляет список доступных кабинетов.
        [XmlIgnore]
        public Int64? Cablab { get; set; }
    }
}
