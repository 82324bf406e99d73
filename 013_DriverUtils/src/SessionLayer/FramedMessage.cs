using DriverUtils.PresentationLayer;

using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Collects the frames of one received message into a TMessage. AddFrame parses a frame and
	/// hands its records to PutRecord; the message is created with the first record.
	/// </summary>
	public abstract class FramedMessage<TRecord, TMessage>
		where TRecord : class
		where TMessage : Message<TRecord>, new()
	{
		protected TMessage message;

		/// <summary>
		/// Null until a record has been put.
		/// </summary>
		public TMessage Message
		{
			get { return message; }
		}

		public Encoding Encoding { get; set; } = Encoding.ASCII;

		/// <summary>
		/// Frames accepted so far; the session protocol counts each frame that was not refused.
		/// </summary>
		public int FramesCount { get; internal set; }

		public abstract FrameCheckResult AddFrame(byte[] frameBytes);

		/// <summary>
		/// A null record (a frame that held none, such as the empty one before an HL7 FS) is ignored.
		/// </summary>
		protected void PutRecord(TRecord record)
		{
			if (record == null)
				return;

			if (message == null)
				message = new TMessage();
			message.AddRecord(record);
		}
	}
}
