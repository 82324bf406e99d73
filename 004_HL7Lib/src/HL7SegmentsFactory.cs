using System;
using System.Collections.Generic;
using System.Linq;
using HL7Lib.Segments;
using DriverUtils;

namespace HL7Lib
{
  /// <summary>
  /// Фабрика по созданию сегментов HL7
  /// </summary>
  public class HL7SegmentsFactory
  {
    /// <summary>
    /// Фабрика сегментов
    /// </summary>
    private static readonly SimpleFactory<HL7Segment, string> factory = new SimpleFactory<HL7Segment, string>();

    /// <summary>
    /// Создание сегментов определенного типа
    /// </summary>
        /// <param name="name">Название сегмента</param>
    public static HL7Segment Create(string name)
    {
      // An unregistered name is handled however SimpleFactory.Create handles it, and CreateSegment
      // below allows for a null result.
      return factory.Create(name);    
    }
    /// <summary>
    /// Регистрация сегментов определенного типа в фабрике
    /// </summary>
    /// <typeparam name="T">Тип сегмента</typeparam>
    /// <param name="name">Название сегмента</param>
    public static void Register<T>(string name) where T : HL7Segment, new()
    {
      factory.Register<T>(name);
    }
   
    /// <summary>
    /// Метод, создающий сегмент определенного типа на основании входной строки определенного формата
    /// </summary>
        /// <param name="segmentString">Иходная строка</param>
    public static HL7Segment CreateSegment(string segmentString)
    {
      //Создаем очередь из элементов данного сегмента, разделенных '|' и без лишних пробелов
      var queue = new Queue<string>(segmentString.Split('|').
          Select(o => o.Trim()));

      // The first '|' field is the segment name. The remaining fields, trimmed, fill the segment
      // in order. For "PID|1|X" the name is PID and the fields are ["1","X"].
      var result = Create(queue.Dequeue());
      result?.ReadData(queue);
      return result;
    }

  }
}
