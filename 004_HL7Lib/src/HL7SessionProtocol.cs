using System.Text;
using DriverUtils.SessionLayer;
using HL7Lib.Segments;

namespace HL7Lib
{
  /// <summary>
  /// Класс, описывающий работу  HL7 протокола канального уровня, уровня анализатора сообщений
  /// </summary>
  public class HL7SessionProtocol : HL7LikeSessionProtocol<HL7FramedMessage, HL7Message, HL7Segment, HL7Message>
  {
    /// <summary>
    /// Конструктор класса <see cref="HL7SessionProtocol"/> с определением кодировки по умолчанию
    /// </summary>
    public HL7SessionProtocol() : this(Encoding.ASCII)
    {

    }

    /// <summary>
    /// Конструктор класса <see cref="HL7SessionProtocol"/> с определением кодировки
    /// </summary>
    /// <param name="encoding">Кодировка</param>
    public HL7SessionProtocol(Encoding encoding) : base(encoding)
    {

    }

    /// <summary>
    /// Метод, проверяющий, является ли полученный байт концом сообщения, 
    /// на основании стандартного описания HL7 (FS)
    /// </summary>
    /// <param name="bytes">Полученные байты</param>
    /// <param name="i">Порядковый номер рассматриваемого байта</param>
    protected override bool IsMessageEnd(byte[] bytes, int i)
    {
      // FS ends the whole message, while CR only ends one segment.
      return bytes[i] == (char) FrameFormat.FS;
    }

    /// <summary>
    /// Метод, проверяющий, является ли полученный байт концом сегмента, в частности, концом строки
    /// на основании стандартного описания HL7 (<see cref="FrameFormat.CR"/>)
    /// </summary>
    /// <param name="bytes">Полученные байты</param>
    /// <param name="i">Порядковый номер рассматриваемого байта</param>
    protected override bool IsMessageSegmentEnd(byte[] bytes, int i)
    {
      return bytes[i] == (char) FrameFormat.CR;
    }

    protected override bool IsStartOfMessage(byte[] bytes, ref int i)
    {
      // 0x0B is the start-block byte that GetFramesString writes.
      return bytes[i] == (char) FrameFormat.VT;
    }

    /// <summary>
    /// Метод, создающий фреймы посылок
    /// </summary>
    /// <param name="data">Данные для истории коммуникации. В случае с HL7, ожидается получить массив ответов анализатора, которые обернуты в фреймы</param>
    /// <param name="isMakeFramesByMessages">Вспомогательный параметр, не используемый в данной реализации</param>
    protected override string[] MakeFrames(HL7Message[] data, bool isMakeFramesByMessages)
    {
      // Each message becomes one complete framed string, with one output entry per input message.
      var result = new string[data.Length];
      var currentIndex = 0;
      foreach (var frame in data)
      {
        result[currentIndex++] = new HL7FramedMessage(frame).GetFramesString();
      }
      return result;
    }
  }
}
