using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Ralsanex.Otdr.PowerMeter.Properties;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Programer for MSP430F2 devices
    /// </summary>
    public class Programer
    {
        /// <summary>
        /// Current status of the Programer
        /// </summary>
        private ProgramerStatus status = ProgramerStatus.Waiting;

        /// <summary>
        /// Event that the Programer is reporting progress
        /// </summary>
        private event EventHandler<ProgrammerProgressChangedEventArgs> progressChangedEvent;

        /// <summary>
        /// Event that the Programer is reporting progress
        /// </summary>
        public event EventHandler<ProgrammerProgressChangedEventArgs> ProgressChangedEvent
        {
            // Subscribing immediately raises a 0% progress report with the current status, so a
            // new handler starts from a known state instead of waiting for the next operation.
            add
            {
                this.progressChangedEvent += value;
                this.ReportProgress(0);
            }

            remove
            {
                this.progressChangedEvent -= value;
            }
        }

        /// <summary>
        /// Notify progress to handlers
        /// </summary>
        /// <param name="progressPercentage"></param>
        private void ReportProgress(int progressPercentage)
        {
            // Handlers run synchronously on the thread doing the programming, so a slow handler
            // stalls the JTAG work between steps.
            if (this.progressChangedEvent != null)
            {
                this.progressChangedEvent(this, new ProgrammerProgressChangedEventArgs(progressPercentage, Status));
            }
        }

        /// <summary>
        /// The event that the Programer is changing status
        /// </summary>
        private event EventHandler<ProgrammerStatusChangedEventArgs> statusChangedEvent;

        /// <summary>
        /// The event that the Programer is changing status
        /// </summary>
        public event EventHandler<ProgrammerStatusChangedEventArgs> StatusChangedEvent
        {
            // Subscribing immediately raises the current status to every attached handler, not
            // just the new one, so existing handlers may see a repeated status.
            add
            {
                this.statusChangedEvent += value;
                this.FireStatusChangedEvent();
            }

            remove
            {
                this.statusChangedEvent -= value;
            }
        }

        /// <summary>
        /// Notify that the status has changed
        /// </summary>
        private void FireStatusChangedEvent()
        {
            if (this.statusChangedEvent != null)
            {
                this.statusChangedEvent(this, new ProgrammerStatusChangedEventArgs(this.Status));
            }
        }

        /// <summary>
        /// Event that the Programer has finished it's current task
        /// </summary>
        private event EventHandler<EventArgs> operationCompletedEvent;

        /// <summary>
        /// Event that the Programer has finished it's current task
        /// </summary>
        public event EventHandler<EventArgs> OperationCompletedEvent
        {
            // Unlike the other two events, subscribing here raises nothing, because completion is
            // only meaningful once an operation ends.
            add
            {
                this.operationCompletedEvent += value;
            }
            remove
            {
                this.operationCompletedEvent -= value;
            }
        }

        /// <summary>
        /// Notify that the current task has finished
        /// </summary>
        private void FireOperationCompletedEvent()
        {
            if (this.operationCompletedEvent != null)
            {
                this.operationCompletedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Erase all (even Main Flash memory) on a device. Removes protection.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        public void Erase(string deviceIOPath)
        {
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Initializing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);

                // execute the Erase task
                using (JtagStream stream = new JtagStream(deviceIOPath))
                using (JTAGBitBangReader reader = new JTAGBitBangReader(stream))
                using (JTAGBitBangWriter writer = new JTAGBitBangWriter(stream))
                using (Msp430Vx2JTAG msp430Vx2JTAG = new Msp430Vx2JTAG(writer, reader))
                {
                    // finish initializing
                    this.ReportProgress(100);
                    // The pause keeps the 100% initializing report visible before the erase step
                    // resets progress to 0.
                    Thread.Sleep(250);

                    // initial communication with MSP430::MCU
                    this.Erase(msp430Vx2JTAG);

                    // finished erasing
                    this.status = ProgramerStatus.Completed;
                    this.FireStatusChangedEvent();
                }
            }
            catch
            {
                // notify
                this.status = ProgramerStatus.Failed;
                // The Failed status is raised before the exception leaves, so listeners learn of
                // the failure even if the caller swallows the exception.
                this.FireStatusChangedEvent();

                // rethrow
                throw;
            }
            finally
            {
                // Completion is raised after both success and failure, and always after the final
                // Completed or Failed status, so a completion handler can read Status to tell
                // which.
                this.FireOperationCompletedEvent();
            }
        }

        /// <summary>
        /// Erase all (even Main Flash memory) on a MSP430 device. Removes protection.
        /// </summary>
        /// <param name="msp430Vx2JTAG">The JTAP to use</param>
        internal void Erase(Msp430Vx2JTAG msp430Vx2JTAG)
        {
            // This overload changes status but never sets Completed or Failed; the public caller
            // that owns the adapter does that, so several steps can share one connection.
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Erasing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);
                // The handler is attached only for this call and detached in the finally block, so
                // progress from a later write or verify on the same adapter is not reported as
                // erase progress.
                msp430Vx2JTAG.FlashErasingProgress += new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashErasingProgress);

                // eraseFlash
                msp430Vx2JTAG.EraseFlash();

                // finished
                this.ReportProgress(100);
                Thread.Sleep(250);
            }
            finally
            {
                // Removing a new delegate instance works because delegates built from the same
                // method and target compare equal.
                msp430Vx2JTAG.FlashErasingProgress -= new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashErasingProgress);
            }
        }

        /// <summary>
        /// The Msp430Vx2JTAG is signaling that the erase progress is changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="progressChangedEventArgs"></param>
        private void msp430Vx2JTAG_FlashErasingProgress(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            this.ReportProgress(progressChangedEventArgs.Percentage);
        }

        /// <summary>
        /// Write all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="file">Firmware hex file path</param>
        public void Write(string deviceIOPath, string file)
        {
            // check
            if (string.IsNullOrEmpty(file))
            {
                // A null or empty path is rejected here with ArgumentNullException, but there is
                // no Initializing, Failed or completion event, because this check runs before the
                // try block of the stream overload.
                throw new ArgumentNullException("file");
            }

            // execute
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                // The file stream stays open until that call returns, because the blocks are read
                // from it inside that call.
                this.Write(deviceIOPath, stream);
            }
        }

        /// <summary>
        /// Write all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="stream">Stream containing the firmware</param>
        public void Write(string deviceIOPath, Stream stream)
        {
            // Argument checks run inside the try, so a null path or stream still raises Failed and
            // the completion event before the exception reaches the caller.
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Initializing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);

                // check
                if (string.IsNullOrEmpty(deviceIOPath))
                {
                    throw new ArgumentNullException("deviceIOPath");
                }
                if (stream == null)
                {
                    throw new ArgumentNullException("stream");
                }

                // load
                using (MemoryBlocksReader reader = new MemoryBlocksReader(stream))
                {
                    // execute
                    List<MemoryBlock> blocks = reader.ReadMemoryBlocks();
                    // The whole firmware is parsed before the JTAG link opens, so a malformed file
                    // fails without touching the device.
                    using (JtagStream jtagstream = new JtagStream(deviceIOPath))
                    using (JTAGBitBangReader jtagreader = new JTAGBitBangReader(jtagstream))
                    using (JTAGBitBangWriter jtagwriter = new JTAGBitBangWriter(jtagstream))
                    using (Msp430Vx2JTAG msp430Vx2JTAG = new Msp430Vx2JTAG(jtagwriter, jtagreader))
                    {
                        // finished initializing
                        this.ReportProgress(100);
                        Thread.Sleep(250);

                        // write blocks
                        this.Write(msp430Vx2JTAG, blocks);

                        // finished writing
                        this.status = ProgramerStatus.Completed;
                        this.FireStatusChangedEvent();
                    }
                }
            }
            catch
            {
                // notify
                this.status = ProgramerStatus.Failed;
                this.FireStatusChangedEvent();

                // rethrow
                throw;
            }
            finally
            {
                this.FireOperationCompletedEvent();
            }
        }

        /// <summary>
        /// Write all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="msp430Vx2JTAG">The JTAP to use</param>
        /// <param name="blocks">The memory blocks to write</param>
        internal void Write(Msp430Vx2JTAG msp430Vx2JTAG, List<MemoryBlock> blocks)
        {
            // Progress restarts at 0 for this step; callers showing one bar see it refill once per
            // step.
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Writing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);
                msp430Vx2JTAG.FlashWritingProgress += new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashWritingProgress);

                // write the blocks
                msp430Vx2JTAG.WriteFlash(blocks);

                // finished
                this.ReportProgress(100);
                Thread.Sleep(250);
            }
            finally
            {
                msp430Vx2JTAG.FlashWritingProgress -= new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashWritingProgress);
            }
        }

        /// <summary>
        /// The Msp430Vx2JTAG is signaling that the write progress is changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="progressChangedEventArgs"></param>
        private void msp430Vx2JTAG_FlashWritingProgress(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            this.ReportProgress(progressChangedEventArgs.Percentage);
        }

        /// <summary>
        /// Verify all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="file">Firmware hex file path</param>
        public void Verify(string deviceIOPath, string file)
        {
            // check
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            // execute
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                this.Verify(deviceIOPath, stream);
            }
        }

        /// <summary>
        /// Verify all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="stream">Stream containing the firmware</param>
        public void Verify(string deviceIOPath, Stream stream)
        {
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Initializing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);

                // check
                if (string.IsNullOrEmpty(deviceIOPath))
                {
                    throw new ArgumentNullException("deviceIOPath");
                }
                if (stream == null)
                {
                    throw new ArgumentNullException("stream");
                }

                // load
                using (MemoryBlocksReader reader = new MemoryBlocksReader(stream))
                {
                    // execute
                    List<MemoryBlock> blocks = reader.ReadMemoryBlocks();
                    // As with writing, the blocks are loaded before the device is opened.
                    using (JtagStream jtagstream = new JtagStream(deviceIOPath))
                    using (JTAGBitBangReader jtagreader = new JTAGBitBangReader(jtagstream))
                    using (JTAGBitBangWriter jtagwriter = new JTAGBitBangWriter(jtagstream))
                    using (Msp430Vx2JTAG msp430Vx2JTAG = new Msp430Vx2JTAG(jtagwriter, jtagreader))
                    {
                        // finished initializing
                        this.ReportProgress(100);
                        Thread.Sleep(250);

                        // initial communication with MSP430::MCU
                        this.Verify(msp430Vx2JTAG, blocks);

                        // finished verifying
                        this.status = ProgramerStatus.Completed;
                        this.FireStatusChangedEvent();
                    }
                }
            }
            catch
            {
                // notify
                this.status = ProgramerStatus.Failed;
                this.FireStatusChangedEvent();

                // rethrow
                throw;
            }
            finally
            {
                this.FireOperationCompletedEvent();
            }
        }

        /// <summary>
        /// Verify all (Calibration RAM and Tip Flash) on a device.
        /// </summary>
        /// <param name="msp430Vx2JTAG">The JTAP to use</param>
        /// <param name="blocks">The memory blocks to verify</param>
        internal void Verify(Msp430Vx2JTAG msp430Vx2JTAG, List<MemoryBlock> blocks)
        {
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Verifying;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);
                msp430Vx2JTAG.FlashVerifyingProgress += new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashVerifyingProgress);

                // verify the blocks
                msp430Vx2JTAG.VerifyFlash(blocks);

                // finished
                this.ReportProgress(100);
                Thread.Sleep(250);
            }
            finally
            {
                msp430Vx2JTAG.FlashVerifyingProgress -= new EventHandler<ProgressChangedEventArgs>(this.msp430Vx2JTAG_FlashVerifyingProgress);
            }
        }

        /// <summary>
        /// The Msp430Vx2JTAG is signaling that the verify progress is changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="progressChangedEventArgs"></param>
        private void msp430Vx2JTAG_FlashVerifyingProgress(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            this.ReportProgress(progressChangedEventArgs.Percentage);
        }

        /// <summary>
        /// Program a MSP430 device by Erasing, Writing and Verifying.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="file">Firmware hex file path</param>
        public void Program(string deviceIOPath, string file)
        {
            // execute
            this.Program(deviceIOPath, file, ProgrammerActions.Erase | ProgrammerActions.Write | ProgrammerActions.Verify);
        }

        /// <summary>
        /// Program a MSP430 device using the provided actions.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="file">Firmware hex file path</param>
        /// <param name="actions">Actions to complete</param>
        public void Program(string deviceIOPath, string file, ProgrammerActions actions)
        {
            // check
            if (actions.HasAction(ProgrammerActions.Write) || actions.HasAction(ProgrammerActions.Verify))
            {
                // The file is only required when something has to be written or compared; an
                // erase-only run accepts a null or empty path.
                if (string.IsNullOrEmpty(file))
                {
                    throw new ArgumentNullException("file");
                }
            }

            // execute
            if (actions.HasAction(ProgrammerActions.Write) || actions.HasAction(ProgrammerActions.Verify))
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    this.Program(deviceIOPath, stream, actions);
                }
            }
            else
            {
                // With no write or verify there is no firmware to read, so a null stream is passed
                // on purpose and the stream overload does not check it.
                this.Program(deviceIOPath, (Stream)null, actions);
            }
        }

        /// <summary>
        /// Program a MSP430 device by Erasing, Writing and Verifying.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="stream">Stream containing the firmware</param>
        public void Program(string deviceIOPath, Stream stream)
        {
            // execute
            this.Program(deviceIOPath, stream, ProgrammerActions.Erase | ProgrammerActions.Write | ProgrammerActions.Verify);
        }

        /// <summary>
        /// Program a MSP430 device using the provided actions.
        /// </summary>
        /// <param name="deviceIOPath">MSP430 device path to the working board</param>
        /// <param name="stream">Stream containing the firmware</param>
        /// <param name="actions">Actions to complete</param>
        public void Program(string deviceIOPath, Stream stream, ProgrammerActions actions)
        {
            try
            {
                // ReportProgress
                this.status = ProgramerStatus.Initializing;
                this.FireStatusChangedEvent();
                this.ReportProgress(0);

                // check
                if (string.IsNullOrEmpty(deviceIOPath))
                {
                    throw new ArgumentNullException("deviceIOPath");
                }

                // load
                List<MemoryBlock> blocks = new List<MemoryBlock>();
                if (actions.HasAction(ProgrammerActions.Write) || actions.HasAction(ProgrammerActions.Verify))
                {
                    if (stream == null)
                    {
                        throw new ArgumentNullException("stream");
                    }
                    using (MemoryBlocksReader reader = new MemoryBlocksReader(stream))
                    {
                        blocks = reader.ReadMemoryBlocks();
                    }
                }

                // execute
                using (JtagStream jtagstream = new JtagStream(deviceIOPath))
                using (JTAGBitBangReader jtagreader = new JTAGBitBangReader(jtagstream))
                using (JTAGBitBangWriter jtagwriter = new JTAGBitBangWriter(jtagstream))
                using (Msp430Vx2JTAG msp430Vx2JTAG = new Msp430Vx2JTAG(jtagwriter, jtagreader))
                {
                    // finished initializing
                    this.ReportProgress(100);
                    Thread.Sleep(250);

                    // initial communication with MSP430::MCU
                    if (actions.HasAction(ProgrammerActions.Erase))
                    {
                        this.Erase(msp430Vx2JTAG);
                    }

                    // write blocks
                    if (actions.HasAction(ProgrammerActions.Write))
                    {
                        this.Write(msp430Vx2JTAG, blocks);
                    }

                    // verify blocks
                    if (actions.HasAction(ProgrammerActions.Verify))
                    {
                        // Verify compares against the same parsed blocks that were just written,
                        // so the firmware source is read only once.
                        this.Verify(msp430Vx2JTAG, blocks);
                    }

                    // finished
                    this.status = ProgramerStatus.Completed;
                    this.FireStatusChangedEvent();
                }
            }
            catch
            {
                // notify
                this.status = ProgramerStatus.Failed;
                this.FireStatusChangedEvent();

                // rethrow
                throw;
            }
            finally
            {
                this.FireOperationCompletedEvent();
            }
        }

        /// <summary>
        /// Gets the current status of the Programer
        /// </summary>
        public ProgramerStatus Status
        {
            // The field is neither locked nor volatile; reading it from another thread while an
            // operation runs may give a stale value.
            get { return this.status; }
        }

        /// <summary>
        /// Gets if the programer is currently erasing, writing, or verifying.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                // Any status other than Waiting, Completed or Failed counts as busy; the default
                // Empty value also counts as busy.
                return
                    this.status != ProgramerStatus.Waiting &&
                    this.status != ProgramerStatus.Completed &&
                    this.status != ProgramerStatus.Failed;
            }
        }
    }
}
