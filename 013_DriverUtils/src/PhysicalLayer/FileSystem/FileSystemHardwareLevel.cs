/*
 * Polls a folder on a timer and moves each file out of the input flow. For each file it raises
 * OnRead with the file name and OnReadBytes with the contents, then deletes the file or moves it
 * into a "Readed" subfolder. Write puts bytes into files in the output folder and appends to a
 * file that already exists. Every operation logs any exception and goes inactive. Each operation
 * that succeeds goes active again, and _isError makes sure the base GoActive runs only once per
 * recovery.
 */
using System;
using System.IO;
using CommonLib;
using Utilities.Helpers.InquiryHelper;

namespace DriverUtils.PhysicalLayer.FileSystem
{
    public class FileSystemHardwareLevel : HardwareLevel<FileSystemHardwareSettings>, IInquiryHolder
    {
        private InquiryHelper _inquiryHelper;
        /// <summary>
        /// Starts as true so that the first GoActive after Start reaches the base class.
        /// </summary>
        private bool _isError = true;

        public override void Start()
        {
            // A period of zero or less creates no poller, and the level only writes.
            if (settings.ReadPeriodInSeconds > 0)
            {
                // The period is converted to milliseconds, so 5 seconds gives an interval of 5000.
                _inquiryHelper = new InquiryHelper(settings.ReadPeriodInSeconds * 1000, this);
                _inquiryHelper.Start();
            }
            // Runs even without polling, so a write-only level becomes active as soon as it
            // starts.
            GoActive();
        }

        protected override void GoActive()
        {
            // Only the change out of the error state is passed to the base, so repeated successes
            // do not call it again.
            if (_isError)
            {
                _isError = false;
                base.GoActive();
            }
        }

        protected override void GoInactive()
        {
            // Arms the flag so that the next operation that succeeds reactivates the level.
            _isError = true;
            base.GoInactive();
        }

        public void OnInquiryTimerElapsed(System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // GetFiles lists only the top folder, so files already moved into the "Readed"
                // subfolder are not read again.
                foreach (var file in Directory.GetFiles(settings.Folder2Read))
                {
                    var fileName = new FileInfo(file).Name;
                    // The name is raised before the contents, and an empty file raises only its
                    // name.
                    raiseOnRead(fileName);
                    var bufer = File.ReadAllBytes(file);
                    if (bufer.Length > 0)
                        raiseOnReadBytes(bufer, bufer.Length);
                    if (settings.DeleteAfterRead)
                        File.Delete(file);
                    else
                    {
                        var readFolder = Path.Combine(settings.Folder2Read, "Readed");
                        if (!Directory.Exists(readFolder))
                            Directory.CreateDirectory(readFolder);
                        // If a file with the same name was read before, a suffix is added so the
                        // move does not fail on a name clash.
                        if (File.Exists(Path.Combine(readFolder, Path.GetFileName(file))))
                        {
                            var dateTime = DateTime.Now;
                            // The suffix joins the year, month, day, hour, minute, second and
                            // millisecond numbers, so data.xml is moved as data followed by those
                            // digits and then .xml.
                            var tmpDate = dateTime.Year.ToString() + dateTime.Month.ToString() + dateTime.Day.ToString() + dateTime.Hour.ToString() + dateTime.Minute.ToString() + dateTime.Second.ToString() + dateTime.Millisecond.ToString();
                            tmpDate = Path.GetFileNameWithoutExtension(file) + tmpDate + Path.GetExtension(file);
                            File.Move(file, Path.Combine(readFolder, tmpDate));
                        }
                        else
                        {
                            File.Move(file, Path.Combine(readFolder, Path.GetFileName(file)));
                        }
                    }
                }
                // Reached only if every file in this pass was handled.
                GoActive();
            }
            catch (Exception ex)
            {
                // An exception ends the pass, and the remaining files are picked up again on the
                // next tick.
                ApplicationLogger.Log(ex);
                GoInactive();
            }
        }
        public override void Write(Byte[] message)
        {
            try
            {
                // The default name has a resolution of one second. Writes within the same second
                // append to one file. "HH" is the 24-hour clock, so AM and PM times get names of
                // their own.
                var tmpFileName = Path.Combine(settings.Folder2Write, string.Format(string.IsNullOrEmpty(settings.File2WriteNameMask) ? "{0:yyMMdd_HHmmss}_0.xml" : settings.File2WriteNameMask, DateTime.Now));
                if (File.Exists(tmpFileName))
                {
                    using (var fileStream = File.OpenWrite(tmpFileName))
                    {
                        // OpenWrite does not truncate and starts at position zero, so without this
                        // seek the new bytes would overwrite the start of the file instead of
                        // being appended.
                        fileStream.Position = fileStream.Length;
                        fileStream.Write(message, 0, message.Length);
                    }
                }
                else
                {
                    File.WriteAllBytes(Path.Combine(settings.Folder2Write, string.Format(string.IsNullOrEmpty(settings.File2WriteNameMask) ? "{0:yyMMdd_HHmmss}_0.xml" : settings.File2WriteNameMask, DateTime.Now)), message);
                }
                GoActive();
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(ex);
                GoInactive();
            }
        }
        /// <summary>
        /// Same append-or-create rule as the overload above, but the caller supplies the name. It
        /// is not part of IHardwareLevel, so it can be called only through this class.
        /// </summary>
        public void Write(Byte[] message, string FileName)
        {
            try
            {
                var tmpFileName = Path.Combine(settings.Folder2Write, FileName);
                if (File.Exists(tmpFileName))
                {
                    using (var fileStream = File.OpenWrite(tmpFileName))
                    {
                        fileStream.Position = fileStream.Length;
                        fileStream.Write(message, 0, message.Length);
                    }
                }
                else
                {
                    File.WriteAllBytes(Path.Combine(settings.Folder2Write, FileName), message);
                }
                GoActive();
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(ex);
                GoInactive();
            }
        }

        public override void Stop()
        {
            // Stops only the polling and does not call GoInactive, so the level's active state is
            // left unchanged.
            if (_inquiryHelper != null)
                _inquiryHelper.Stop();
        }

        public static void Register(ProtocolPhysicalLayerFactory physicalLayerFactory)
        {
            // Makes this class the implementation for ProtocolPhysicalLayer.FileSystem.
            physicalLayerFactory.Register<FileSystemHardwareLevel, FileSystemHardwareSettings>(ProtocolPhysicalLayer.FileSystem);
        }
    }
}
