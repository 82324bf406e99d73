using System;
using System.Collections.Generic;
using System.Text;

namespace HL7Lib.Segments
{
  /// <summary>
  /// Класс, описывающий построчные сегменты HL7
  /// </summary>
  public abstract class HL7Segment
  {
    /// <summary>
    /// Интересующие параметры сегмента
    /// </summary>
    protected string[] fields;

    /// <summary>
    /// Имя сегмента
    /// </summary>
    private readonly string name;

    /// <summary>
    /// Конструктор базового класса
    /// </summary>
    /// <param name="name">Имя сегмента</param>
    protected HL7Segment(string name)
    {
      this.name = name;
      VisibleRecords = 0;
    }

    /// <summary>
    /// Имя сегмента
    /// </summary>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// Количество видимых строк
    /// </summary>
    public int VisibleRecords { get; set; }

    /// <summary>
    /// Запись/Чтение определенной строки сегмента
    /// </summary>
    public string[] Fields
    {
      get { return fields; }
    }

    /// <summary>
    /// Перегрузка получения данных определенной строки сегмента
    /// </summary>
    /// <param name="index">Номер строки</param>
    /// <returns>Данные определенной непустой строки сегмента</returns>
    protected virtual string GetValue(int index)
    {
      // A field past the end of the array, or a null one, reads as an empty string, so reads never
      // throw for a large index.
      return index < fields.Length  ? fields[index] ?? "" : "";
    }

    /// <summary>
    /// Перегрузка сохранения данных определенной строки сегмента
    /// </summary>
    /// <param name="index">Номер строки</param>
    /// <param name="value">Данные для сохранения</param>
    protected virtual void SetValue(int index, string value)
    {
      // Writes are not bounds-checked. An index at or beyond fields.Length throws.
      fields[index] = value;
    }

    /// <summary>
    /// Конвертирование строковых данных
    /// </summary>
    /// <param name="data">Строка с данными</param>
    public void ReadData(Queue<string> data)
    {
      // The array only grows. When fewer values arrive, the old values past the last filled index
      // are kept.
      if (fields.Length < data.Count)
      {
        fields = new string[data.Count];
      }
      var index = 0;
      while (data.Count > 0)
      {
        fields[index++] = data.Dequeue();
      }
    }

    /// <summary>
    /// Конвертирование даты и времени в формат HL7
    /// </summary>
    /// <param name="dt">Дата</param>
    public string DateToString(DateTime dt)
    {
      // This is HL7 timestamp form, so 5 March 2024 14:07:09 becomes "20240305140709".
      return dt.ToString("yyyyMMddHHmmss");
    }

    /// <summary>
    /// Конвертирование строки HL7 в обычную строку
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder(name);
      sb.Append('|');

      var counter = 0;
      // Every field is followed by '|', so the output has a trailing separator. VisibleRecords
      // greater than zero limits output to that many fields. For ["1","X"] with VisibleRecords 1
      // the result is "PID|1|".
      foreach (var field in fields)
      {
        sb.Append(field).Append('|');
        ++counter;
        if (VisibleRecords > 0 && VisibleRecords <= counter)
          break;
      }
      return sb.ToString();
    }
  }

  /// <summary>
  /// Класс, описывающий строчные сегменты HL7
  /// </summary>
  /// <typeparam name="T">Перечисление полей сегмента</typeparam>
  public abstract class HL7Segment<T> : HL7Segment where T : IConvertible
  {
    protected HL7Segment(string name) : base(name)
    {
      // The initial field count equals the number of members in the field enum T.
      fields = new string[Enum.GetValues(typeof(T)).Length];
    }

    /// <summary>
    /// Запись/Чтение поля сегмента по его имени в перечислении T
    /// </summary>
    public string this[T key]
    {
      get { return GetValue(Convert.ToInt32(key)); }
      set { SetValue(Convert.ToInt32(key), value); }
    }
  }
}
