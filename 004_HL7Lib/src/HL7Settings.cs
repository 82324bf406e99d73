using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;

namespace HL7Lib
{
  /// <summary>
  /// Класс, описывающий настройки из панели конфигурации псевдо-анализатора
  /// </summary>
  public class HL7Settings : DriverSettingsBase
  {
    /// <summary>
    /// Фабрика физического уровня настроек
    /// </summary>
    private readonly ProtocolPhysicalLayerFactory physicalLayerFactory;
    private bool isMoreThenOnePhysicalLayer;
    private ProtocolPhysicalLayer hardwareType;

    /// <summary>
    /// Конструктор класса <see cref="HL7Settings"/> без параметров
    /// </summary>
    public HL7Settings() : this(PhysicalLayerHelper.Factory)
    {

    }

    /// <summary>
    /// Конструктор класса <see cref="HL7Settings"/> с фабрикой физического уровня
    /// </summary>
    /// <param name="physicalLayerFactory">Фабрика физического уровня настроек</param>
    public HL7Settings(ProtocolPhysicalLayerFactory physicalLayerFactory)
    {
      this.physicalLayerFactory = physicalLayerFactory;
    }

    /// <summary>
    /// Параметр, от которого зависит включение GroupSettingsView
    /// </summary>
    public bool IsMoreThenOnePhysicalLayer
    {
      get { return isMoreThenOnePhysicalLayer; }
      set
      {
        isMoreThenOnePhysicalLayer = value;
        raisePropertyChanged("IsMoreThenOnePhysicalLayer");
      }
    }

    /// <summary>
    /// Перечисление физических уровней передачи данных
    /// </summary>
    public IEnumerable<ProtocolPhysicalLayer> PhysicalLayers { get; set; }

    /// <summary>
    /// Перечисление типов физического уровня
    /// </summary>
    public ProtocolPhysicalLayer HardwareType
    {
      get { return hardwareType; }
      set
      {
        // The settings are rebuilt only when the type actually changes, or when none exist yet.
        // This keeps an edited settings object from being replaced by a repeated assignment of the
        // same value.
        if (hardwareType == value && HardwareSettings != null)
          return;
        hardwareType = value;
        HardwareSettings = physicalLayerFactory.CreateSettings(hardwareType);
        raisePropertyChanged("HardwareSettings");
      }
    }

    /// <summary>
    /// Элемент, ответственный за физический уровень
    /// </summary>
    public override IHardwareLevel GetHardwareLevel()
    {
      // If the factory returns no level for this type, null is returned without creating settings.
      var result = physicalLayerFactory.CreateLevel(HardwareType);
      if (result != null)
      {
        if (HardwareSettings == null)
        {
          HardwareSettings = physicalLayerFactory.CreateSettings(hardwareType);
        }
        result.Initialize(HardwareSettings);
      }

      return result;
    }
    
    /// <summary>
    /// Идентификатор приложения
    /// </summary>
    public string ApplicationId { get; set; }
    /// <summary>
    /// Идентификатор фасилити
    /// </summary>
    public string FacilityId { get; set; }

    /// <summary>
    /// Метод, ответственный за отображение считанных данных в зависимости от выбранной кодировки
    /// </summary>
    /// <param name="reader">Считываемые данные</param>
    public override void ReadXml(XmlReader reader)
    {
      ApplicationId = reader.GetAttribute("ApplicationId");
      FacilityId = reader.GetAttribute("FacilityId");
      // The attributes must be read before ReadToDescendant moves the reader off the root element.
      SelectedEncoding = reader.GetAttribute("Encoding");
      reader.ReadToDescendant("HardwareSettings");
      // Assigning HardwareType creates a fresh settings object, which is then filled from the
      // HardwareSettings element. A missing or unknown HardwareType attribute makes Enum.Parse
      // throw.
      HardwareType = (ProtocolPhysicalLayer)Enum.Parse(typeof(ProtocolPhysicalLayer), reader.GetAttribute("HardwareType"));
      if (HardwareSettings != null)
        ((IXmlSerializable)HardwareSettings).ReadXml(reader);
    }

    public override void WriteXml(XmlWriter writer)
    {
      writer.WriteAttributeString("ApplicationId", ApplicationId);
      writer.WriteAttributeString("FacilityId", FacilityId);
      writer.WriteAttributeString("Encoding", SelectedEncoding);
      // Attributes have to be written before the child element is started, or the writer will not
      // accept them.
      writer.WriteStartElement("HardwareSettings");
      writer.WriteAttributeString("HardwareType", HardwareType.ToString());
      ((IXmlSerializable)HardwareSettings).WriteXml(writer);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Проверяет считанные настройки
    /// </summary>
    /// <returns>True - если настройки прошли проверку, соответствующую проверку типу физического уровня </returns>
    public override bool CheckSettings()
    {
      // Both identifiers must be non-empty, and the hardware settings must exist and pass their
      // own check.
      return
        !string.IsNullOrEmpty(ApplicationId) &&
        !string.IsNullOrEmpty(FacilityId) &&
        HardwareSettings != null &&
        HardwareSettings.CheckSettings();
    }

  }
}
