/*
 * Wraps a SerialPort. Initialize builds the port from the settings with DTR and RTS on and hooks
 * DataReceived, so it must run before Start opens the port. Incoming characters are passed on in
 * two ways. When isOnRead is set, text is buffered and split on Delimiter. When isOnReadBytes is
 * set, the bytes still unread are raised raw. _bufferLock guards _buffer between the receive
 * handler and Start.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using System.IO.Ports;

namespace DriverUtils.PhysicalLayer.Serial
{
    public class SerialHardwareLevel : HardwareLevel<SerialHardwareSettings>
    {
        private SerialPort _comPort;
        private string _buffer;
        private readonly object _bufferLock = new object();
        /// <summary>
        /// Must be non-empty whenever isOnRead is set, because IndexOf with a null Delimiter
        /// throws.
        /// </summary>
        public string Delimiter { get; set; }

        public static void Register(ProtocolPhysicalLayerFactory physicalLayerFactory)
        {
            physicalLayerFactory.Register<SerialHardwareLevel, SerialHardwareSettings>(ProtocolPhysicalLayer.ComPort);
        }

        public override void Initialize(IHardwareSettings hardwareSettings)
        {
            base.Initialize(hardwareSettings);

            _comPort = new SerialPort(settings.PortName,
                    settings.BaudRate,
                    settings.Parity,
                    settings.DataBits,
                    settings.StopBits) { DtrEnable = true, RtsEnable = true };
            _comPort.DataReceived += new SerialDataReceivedEventHandler(ComPortDataReceived);
        }

        /// <summary>
        /// Вызывается по приему данных с последовательного порта.
        /// </summary>
        void ComPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Ignores the end-of-file character event and handles only ordinary characters.
            if (e.EventType != SerialData.Chars) return;
            if (isOnRead) // печатаем строку,когда найден Разделитель
            lock (_bufferLock)
            {
                _buffer += _comPort.ReadExisting();
                // Each delimited piece is raised without the delimiter, and the rest stays
                // buffered. For example, the buffer "AB\r\nC" with the delimiter "\r\n" raises
                // "AB" and keeps "C".
                var index = _buffer.IndexOf(Delimiter);
                while (index >= 0)
                {
                    var s = _buffer.Substring(0, index);
                    _buffer = _buffer.Substring(index + Delimiter.Length);
                    raiseOnRead(s);
                    index = _buffer.IndexOf(Delimiter);
                }
            }

            // If both flags are set, ReadExisting has already taken the text, so this reads only
            // bytes that arrived since. The event can then fire with an empty array and a count of
            // 0.
            if (isOnReadBytes) // Печатаем не строку а последовательность байтов
            {
                var list = new List<byte>();
                while (_comPort.BytesToRead > 0)
                    list.Add((byte)_comPort.ReadByte());
                raiseOnReadBytes(list.ToArray(), list.Count);
            }
            
        }

        public override void Start()
        {
            ApplicationLogger.Information(string.Format("Open serial port[name='{0}', baudRate='{1}', parity='{2}', dataBits='{3}', stopBits='{4}', DTR='{5}', RTS='{6}']",
                        _comPort.PortName, 
                        _comPort.BaudRate,
                        _comPort.Parity,
                        _comPort.DataBits,
                        _comPort.StopBits,
                        _comPort.DtrEnable,
                        _comPort.RtsEnable));
            _comPort.Open();
            GoActive();
            // With a text (OnRead) subscriber, text already waiting when the port opens is buffered
            // and joined to the first delimited line; otherwise it is left for the byte event.
            lock (_bufferLock)
            {
                if (isOnRead)
                    _buffer += _comPort.ReadExisting();
            }
        }

        public override void Write(Byte[] message)
        {
            // Unlike the folder transport, a write does not change the active state, and
            // exceptions reach the caller.
            _comPort.Write(message, 0, message.Length);            
        }

        public override void Stop()
        {
            // The null check lets Stop run before Initialize. Close does not change the active
            // state.
            if (_comPort != null)
                _comPort.Close();
        }
    }

}
