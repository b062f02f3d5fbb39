/*
 * Drives an MSP430 device over a bit-banged JTAG link. Small helpers shift instructions and 16- or
 * 20-bit data through the writer and read captured bits from the reader, and sequence methods
 * build on them to take and release CPU control, reset, read and write memory and set the program
 * counter. The constructor checks the ID, takes control and parses an on-chip descriptor into a
 * memory map whose RAM address holds helper programs. Erase and write run such a program and
 * exchange words through the JTAG mailbox; verify reads flash back directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
  // Texas Instrumetns MSP430x2xx
  internal class Msp430Vx2JTAG : IDisposable
  {
    /// <summary>
    /// Value the captured instruction-register byte must equal; the constructor throws on any other
    /// value.
    /// </summary>
    const byte MSP430XV2_JTAG_ID = 0x91;

    private JTAGBitBangWriter writer;
    private JTAGBitBangReader reader;
    /// <summary>
    /// Built once by the constructor; its RAM entry is where the erase and write helper programs
    /// are copied, and its main memory entry gives the erase start address.
    /// </summary>
    private MemoryMap memoryMap;
    /// <summary>
    /// Set only by Dispose(true) and checked by EraseFlash, WriteFlash and VerifyFlash, which then
    /// throw ObjectDisposedException.
    /// </summary>
    private bool disposed;

    public Msp430Vx2JTAG(JTAGBitBangWriter writer, JTAGBitBangReader reader)
    {
      if (writer == null || reader == null)
      {
        throw new ArgumentNullException();
      }
      // Both links must be stored before the JTAGID read below, because that property shifts
      // through them.
      this.writer = writer;
      this.reader = reader;
      if (JTAGID != MSP430XV2_JTAG_ID)
      {
        throw new InvalidOperationException(String.Format("The current ID is {0:X} and the needed is {1:X}.",
          JTAGID, MSP430XV2_JTAG_ID));
      }
      // Control must be taken before the memory map is read, since GetMemoryMap reads device
      // memory through the quick-read sequence.
      TakeControl();
      memoryMap = GetMemoryMap();
    }

    /// <summary>
    /// The finalizer passes false, so it never touches the JTAG lines; only an explicit Dispose
    /// releases the CPU.
    /// </summary>
    ~Msp430Vx2JTAG()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Each call with true runs RelaseControl again, because the disposed flag is not checked here.
    /// </summary>
    protected void Dispose(bool disposing)
    {
      if (disposing)
      {
        RelaseControl();
        disposed = true;
      }
    }

    #region IR Instruction and DR registers handling

    // http://www.ti.com/lit/ug/slau320h/slau320h.pdf
    // 5.3.3 MSP430 JTAG Core Instructions
    internal enum Instruction : byte
    {
      IR_CNTRL_SIG_16BIT = 0x13,
      IR_CNTRL_SIG_CAPTURE = 0x14,
      IR_CNTRL_SIG_RELEASE = 0x15,
      IR_DATA_16BIT = 0x41,
      IR_DATA_QUICK = 0x43,
      IR_ADDR_16BIT = 0x83,
      IR_ADDR_CAPTURE = 0x84,
      IR_DATA_TO_ADDR = 0x85,
      IR_COREIP_ID = 0x17,
      IR_DEVICE_ID = 0x87,
      IR_JMB_EXCHANGE = 0x61,
    }

    [Flags]
    internal enum MailboxControlRegister : ushort
    {
      JMBIN0FG = 0x0001,
      JMBIN1FG = 0x0002,
      JMBOUT0FG = 0x0004,
      JMBOUT1FG = 0x0008,
      JMBMODE = 0x0010,
      JMBCLR0OFF = 0x0040,
      JMBCLR1OFF = 0x0080,     
    }

    // http://www.ti.com/lit/ug/slau320h/slau320h.pdf
    // 5.3.6 Hardware Breakpoint Registers
    // 9.3.3 Control-Signal Registers
    [Flags]
    internal enum ControlSignalRegister : ushort
    {
      READ = 0x0001,
      WAIT = 0x0008,
      BYTE = 0x0010,
      INSTR_LOAD = 0x0080,
      CPUSUSP = 0x0100,
      TCE0 = 0x0200,
      TCE1 = 0x0400,
      POR = 0x0800,
      RELEASE_LBYTE0 = 0x1000,
      RELEASE_LBYTE1 = 0x2000,
      INSTR_SEQ_NO0 = 0x4000,
      INSTR_SEQ_NO1 = 0x8000,
    }

    private void IR_Write(Instruction instruction)
    {
      // Passing false shifts the instruction without asking the reader for the captured bits.
      writer.WriteIR((byte)instruction, false);
    }

    private byte IR_Shift(Instruction instruction)
    {
      // Passing true makes the shifted-out bits available, and the following ReadByte returns
      // them.
      writer.WriteIR((byte)instruction, true);
      return reader.ReadByte();
    }

    private void DR_Write16(ushort data)
    {
      writer.WriteDR16(data, false);
    }

    private ushort DR_Shift16(ushort data)
    {
      writer.WriteDR16(data, true);
      return reader.ReadUInt16();
    }

    private ushort DR_Read16()
    {
      // Reading shifts zeros into the data register; only the captured value matters.
      writer.WriteDR16(0x0000, true);
      return reader.ReadUInt16();
    }

    private void DR_Write20(uint data)
    {
      writer.WriteDR20(data, false);
    }

    private uint DR_Shift20(uint data)
    {
      writer.WriteDR20(data, true);
      uint value = reader.ReadUInt20();
      // The reader's 20-bit value has its low nibble moved to the top: for 0x12345, (value << 16)
      // masked leaves 0x50000 and value >> 4 gives 0x1234, so the result is 0x51234.
      return (((value << 16) | (value >> 4)) & 0xFFFFF);
    }

    private uint DR_Read20()
    {
      writer.WriteDR20(0x00000, true);
      uint value = reader.ReadUInt20();
      return (((value << 16) | (value >> 4)) & 0xFFFFF);
    }
    #endregion

    #region Communication Sequences

    // http://www.ti.com/lit/ug/slau320h/slau320h.pdf
    // 9.3.2 JTAG Operation
    private byte JTAGID
    {
      // Shifting this instruction returns the captured IR byte, which the constructor compares
      // with MSP430XV2_JTAG_ID.
      get { return IR_Shift(Instruction.IR_CNTRL_SIG_CAPTURE); }
    }

    //http://www.ti.com/lit/an/slaa149a/slaa149a.pdf
    // SLAA149A Sections 4.2.2 Poweron sequence and 4.2.3 Disable Watchdog Timer
    private void TakeControl()
    {
      // Sets READ, CPUSUSP, TCE1 and RELEASE_LBYTE0 in the control-signal register, then polls
      // through the capture instruction for TCE0.
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.CPUSUSP |
        ControlSignalRegister.TCE1 |
        ControlSignalRegister.RELEASE_LBYTE0));
      IR_Write(Instruction.IR_CNTRL_SIG_CAPTURE);
      int sync = 0;
      // Polls TCE0 at most 101 times; the 101st failed read throws before PowerOnReset is
      // attempted.
      while ((DR_Read16() & (ushort)ControlSignalRegister.TCE0) == 0)
      {
        if (++sync > 100)
        {
          throw new InvalidOperationException();
        }
      }
      // Every take of control ends in a power-on reset, so after EraseFlash or WriteFlash the
      // device restarts under JTAG control.
      PowerOnReset();
    }

    //http://www.ti.com/lit/an/slaa149a/slaa149a.pdf
    // SLAA149A Sections 4.2.2 Poweron sequence and 4.2.3 Disable Watchdog Timer
    private void PowerOnReset()
    {
      // Perform POR
      writer.TCLK = false;
      writer.TCLK = true;
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      // Pulses POR by writing it set and then clear, followed by five TCLK cycles before CPUSUSP
      // is set again.
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.TCE1 |
        ControlSignalRegister.POR));
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.TCE1));
      for (int i = 0; i < 5; i++)
      {
        writer.TCLK = false;
        writer.TCLK = true;
      }
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.CPUSUSP |
        ControlSignalRegister.TCE1));
      writer.TCLK = false;
      writer.TCLK = true;
      // Disable Watchdog Timer
      WriteMem(0x015C, 0x5A80);
      IR_Write(Instruction.IR_CNTRL_SIG_CAPTURE);
      // 0x0301 is READ, CPUSUSP and TCE0 from ControlSignalRegister; all three must read back set
      // or the reset is treated as failed.
      if ((DR_Read16() & 0x0301) != 0x0301)
      {
        throw new InvalidOperationException();
      }
    }

    //http://www.ti.com/lit/an/slaa149a/slaa149a.pdf
    // SLAA149A 4.2.5 Write Memory Sequence
    private void WriteMem(uint address, ushort data)
    {
      // The address goes out while TCLK is low and the data after it rises; the trailing TCLK
      // pulses then complete the bus cycle before Flush pushes queued bits out.
      writer.TCLK = false;
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
        ControlSignalRegister.CPUSUSP |
        ControlSignalRegister.TCE1));
      IR_Write(Instruction.IR_ADDR_16BIT);
      // The address register is written in 20-bit form even though this sequence is named 16-bit.
      DR_Write20(address);
      writer.TCLK = true;
      IR_Write(Instruction.IR_DATA_TO_ADDR);
      DR_Write16(data);
      writer.TCLK = false;
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.CPUSUSP |
        ControlSignalRegister.TCE1));
      writer.TCLK = true;
      writer.TCLK = false;
      writer.TCLK = true;
      writer.Flush();
    }

    private ushort ReadMem(uint address)
    {
      // A one-word quick read, so it also moves the program counter to the given address.
      return ReadMemQuick(address, 1)[0];
    }

    //http://www.ti.com/lit/an/slaa149a/slaa149a.pdf
    // SLAA149A Section 4.2.4 Sequence to Read Data
    private ushort[] ReadMemQuick(uint startAddress, uint length)
    {
      // Quick reads fetch from the address held in the program counter, so it is set first.
      SetPC(startAddress);
      // Perform Quick Read Loop
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
         ControlSignalRegister.READ |
         ControlSignalRegister.CPUSUSP |
         ControlSignalRegister.TCE1));
      writer.TCLK = true;
      IR_Write(Instruction.IR_ADDR_CAPTURE);
      IR_Write(Instruction.IR_DATA_QUICK);

      ushort[] data = new ushort[length];
      // Each TCLK pulse advances to the next word; a length of zero returns an empty array after
      // the closing capture read.
      for (uint i = 0; i < length; i++)
      {
        writer.TCLK = true;
        writer.TCLK = false;
        data[i] = DR_Read16();
      }

      IR_Write(Instruction.IR_CNTRL_SIG_CAPTURE);
      // Without this read the whole operation fails!
      // There is something with synchronization that I missed.
      DR_Read16();

      return data;
    }

    private void WriteMemQuick(uint address, ushort[] data)
    {
      // Writes one word at a time with the full WriteMem sequence; addresses step by 2 because
      // memory is byte-addressed, so three words from 0x2400 land at 0x2400, 0x2402 and 0x2404.
      foreach (ushort d in data)
      {
        WriteMem(address, d);
        address += 2;
      }
    }

    private void SetPC(uint address)
    {
      writer.TCLK = false;
      IR_Write(Instruction.IR_DATA_16BIT);
      writer.TCLK = true;
      // $3FFE + #4064 (PC)
      DR_Write16((ushort)(0x0080 | ((address >> 8) & 0x0F00)));
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
        ControlSignalRegister.TCE1 |
        ControlSignalRegister.RELEASE_LBYTE0));
      IR_Write(Instruction.IR_DATA_16BIT);
      writer.TCLK = false;
      writer.TCLK = true;
      // The low 16 bits of the address follow as the next word on the data bus, then a further
      // fixed word is clocked in.
      DR_Write16((ushort)(address & 0x0000FFFF));
      writer.TCLK = false;
      writer.TCLK = true;
      DR_Write16(0x4303);
      writer.TCLK = false;
      IR_Write(Instruction.IR_ADDR_CAPTURE);
      // The captured address is read and discarded.
      DR_Read20();
    }

    private uint ReadMailBox()
    {
      IR_Write(Instruction.IR_JMB_EXCHANGE);
      // Only when JMBOUT1FG is set are two words read, low half first: 0x1111 then 0x2222 give
      // 0x22221111. Otherwise 0 is returned, which the callers treat as not yet matching.
      if ((DR_Read16() & (ushort)MailboxControlRegister.JMBOUT1FG)
        == (ushort)MailboxControlRegister.JMBOUT1FG)
      {
        DR_Write16((ushort)(
          MailboxControlRegister.JMBOUT0FG |
          MailboxControlRegister.JMBMODE));
        return ((uint)DR_Read16()) | ((uint)DR_Read16() << 16); 
      }
      return 0u;
    }

    private void WriteMailBox(ushort data)
    {
      IR_Write(Instruction.IR_JMB_EXCHANGE);
      ushort loCount = 0;
      // Waits until JMBIN0FG shows the input slot is free, throwing TimeoutException after 3001
      // unsuccessful reads.
      while ((DR_Read16() & (ushort)MailboxControlRegister.JMBIN0FG)
        != (ushort)MailboxControlRegister.JMBIN0FG)
      {
        if (++loCount > 3000)
        {
          throw new TimeoutException();
        }
      }
      DR_Write16((ushort)MailboxControlRegister.JMBIN0FG);
      DR_Write16(data);
      // It's important to flush here for synchronization
      writer.Flush();
    }

    // SLAA149A Section 4.2.9 Complete JTAG Release from Device
    private void RelaseControl()
    {
      writer.TCLK = true;
      // Leaves READ and TCE1 set, then shifts the release instruction so the CPU runs freely;
      // EraseFlash and WriteFlash rely on this to start the code loaded into RAM.
      IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
      DR_Write16((ushort)(
        ControlSignalRegister.READ |
        ControlSignalRegister.TCE1));
      IR_Write(Instruction.IR_ADDR_CAPTURE);
      IR_Write(Instruction.IR_CNTRL_SIG_RELEASE);
      writer.Flush();
    }

    private MemoryMap GetMemoryMap()
    {
      MemoryMap map = new MemoryMap();
      MemoryBlock dataBlock = new MemoryBlock();
      dataBlock.Address = 0x1A00; // Address to the beginning of the device decriptor structure
      // The low byte of the first descriptor word gives the descriptor length as a power of two in
      // words: a low byte of 5 reads 32 words.
      dataBlock.AddRange(ReadMemQuick(dataBlock.Address,
        (ushort)Math.Pow(2, (ReadMem(0x1A00) & 0xFF))));
      byte[] dataBlockBytes = dataBlock.ToByteArray();
      // Entries start at byte offset 8, each as a tag byte, a length byte and that many payload
      // bytes, so the next entry is at i + length + 2.
      for (int i = 8; i < dataBlockBytes.Length; i += dataBlockBytes[i + 1] + 2)
      {
        if (dataBlockBytes[i] == 2) // Flash Memory Characteristics
        {
          i += 2;
          // Sub-entries are read in byte pairs until a zero byte; the loop then breaks out after
          // the first tag-2 entry.
          for (; dataBlockBytes[i] != 0; i += 2)
          {
            // The top three bits of the second byte select the memory type, parsed by number into
            // MemoryTypes.
            int type = dataBlockBytes[i + 1] >> 5;
            int maxValue;
            // The low seven bits of the first byte count 0x200-byte units, or 0x10000-byte units
            // when bit 7 is set: 0x0C gives 0x1800 and 0x84 gives 0x40000.
            int address = ((dataBlockBytes[i] & (byte)0x7F) *
              ((dataBlockBytes[i] & (byte)0x80) == 0 ? 0x200 : 0x10000));
            // Size is 2^(field - 1) * 128 for the four-bit field in bits 1 to 4: a byte of 0x0A
            // gives 16 * 128 = 2048. Bit 0 set means the next byte adds a second size and one
            // extra byte is skipped.
            maxValue = ((int)Math.Pow(2, ((dataBlockBytes[i + 1] >> 1) & 0xF) - 1)) * 128;
            if ((dataBlockBytes[i + 1] & 0x1) != 0)
            {
              maxValue += ((int)Math.Pow(2, ((dataBlockBytes[i + 2] >> 1) & 0xF) - 1)) * 128;
              ++i;
            }
            map.Add(new MemoryInformations(
              (MemoryTypes)Enum.Parse(typeof(MemoryTypes), type.ToString(), true),
              (uint)address,
              (uint)maxValue));
          }
          break;
        }
      }
      return map;
    }
    #endregion

    public event EventHandler<ProgressChangedEventArgs> FlashErasingProgress;

    private void ReportFlashErasingProgress(int percentageCompleted)
    {
      if (FlashErasingProgress != null)
      {
        FlashErasingProgress(this, new ProgressChangedEventArgs(percentageCompleted));
      }
    }

    public void EraseFlash()
    {
      if (disposed)
      {
        throw new ObjectDisposedException(GetType().FullName);
      }
      ReportFlashErasingProgress(0);
      // MainMemory
      MassEraseCode code = new MassEraseCode(memoryMap.MainMemoryInformation.Address);
      WriteMemQuick(memoryMap.RAMInformations.Address, code.ToArray());
      SetPC(memoryMap.RAMInformations.Address + code.StartOffset);      
      RelaseControl();
      ushort syncMailbox = 0;
      while (ReadMailBox() != 0xCAFEBABE)
      {
        if (++syncMailbox > 3000)
        {
          throw new TimeoutException();
        }
      }
      // Retaking control resets the device, and only then is 100 percent reported.
      TakeControl();
      ReportFlashErasingProgress(100);
    }

    public event EventHandler<ProgressChangedEventArgs> FlashWritingProgress;

    private void ReportFlashWritingProgress(int percentageCompleted)
    {
      if (FlashWritingProgress != null)
      {
        FlashWritingProgress(this, new ProgressChangedEventArgs(percentageCompleted));
      }
    }

    public void WriteFlash(uint address, ushort[] data)
    {
      MemoryBlock block = new MemoryBlock();
      block.Address = address;
      block.AddRange(data);
      WriteFlash(block);
    }

    public void WriteFlash(MemoryBlock block)
    {
      List<MemoryBlock> blocks = new List<MemoryBlock>();
      blocks.Add(block);
      WriteFlash(blocks);
    }

    public void WriteFlash(List<MemoryBlock> blocks)
    {
      if (disposed)
      {
        throw new ObjectDisposedException(GetType().FullName);
      }
      ReportFlashWritingProgress(0);

      // Progress is counted in words over all blocks: after 3 of 8 words, Math.Round(37.5) gives
      // 38 percent, and each new percentage is reported once.
      int lastProgress = 0;
      int counterMax = 0;
      foreach (MemoryBlock block in blocks)
      {
        counterMax += block.Count;
      }
      int counter = 0;

      foreach (MemoryBlock block in blocks)
      {
        // Each block gets its own program built for its address and word count, loaded into RAM
        // and started by releasing control.
        WriteFlashCode code = new WriteFlashCode(block.Address, (uint)block.Count);
        WriteMemQuick(memoryMap.RAMInformations.Address, code.ToArray());
        SetPC(memoryMap.RAMInformations.Address + code.StartOffset);

        RelaseControl();

        ushort syncMailbox = 0;
        // The first mailbox value signals the program is ready to receive words; a different value
        // later signals the block is finished.
        while (ReadMailBox() != 0xABADBABE)
        {
          if (++syncMailbox > 3000)
          {
            throw new TimeoutException();
          }
        }

        for (int i = 0; i < block.Count; i++)
        {
          // Words are streamed one at a time, each waiting for the input mailbox to be free.
          WriteMailBox(block[i]);
          counter++;
          int currentProgress = (int)Math.Round(((double)counter / (double)counterMax) * 100);
          if (lastProgress != currentProgress)
          {
            ReportFlashWritingProgress(currentProgress);
            lastProgress = currentProgress;
          }
        }

        syncMailbox = 0;
        while (ReadMailBox() != 0xCAFEBABE)
        {
          if (++syncMailbox > 3000)
          {
            throw new TimeoutException();
          }
        }

        // Control is retaken after each block so the next block's program can be loaded into RAM.
        TakeControl();
      }
      ReportFlashWritingProgress(100);
    }

    
    public event EventHandler<ProgressChangedEventArgs> FlashVerifyingProgress;

    private void ReportFlashVerifyingProgress(int percentageCompleted)
    {
      if (FlashVerifyingProgress != null)
      {
        FlashVerifyingProgress(this, new ProgressChangedEventArgs(percentageCompleted));
      }
    }

    public void VerifyFlash(uint address, ushort[] data)
    {
      MemoryBlock block = new MemoryBlock();
      block.Address = address;
      block.AddRange(data);
      VerifyFlash(block);
    }

    public void VerifyFlash(MemoryBlock block)
    {
      List<MemoryBlock> blocks = new List<MemoryBlock>();
      blocks.Add(block);
      VerifyFlash(blocks);
    }

    public void VerifyFlash(List<MemoryBlock> blocks)
    {
      if (disposed)
      {
        throw new ObjectDisposedException(GetType().FullName);
      }
      ReportFlashVerifyingProgress(0);

      int lastProgress = 0;
      int counterMax = 0;
      foreach (MemoryBlock block in blocks)
      {
        counterMax += block.Count;
      }
      int counter = 0;

      foreach (MemoryBlock block in blocks)
      {
        // Repeats the quick-read sequence inline so each word can be compared as it arrives
        // instead of buffering the block.
        SetPC(block.Address);
        // Perform Quick Read Loop
        IR_Write(Instruction.IR_CNTRL_SIG_16BIT);
        DR_Write16((ushort)(
           ControlSignalRegister.READ |
           ControlSignalRegister.CPUSUSP |
           ControlSignalRegister.TCE1));
        writer.TCLK = true;
        IR_Write(Instruction.IR_ADDR_CAPTURE);
        IR_Write(Instruction.IR_DATA_QUICK);

        for (int i = 0; i < block.Count; i++)
        {
          writer.TCLK = true;
          writer.TCLK = false;
          ushort value = DR_Read16();
          if (block[i] != value)
          {
            // Runs the same closing capture read as the normal exit before throwing; the reported
            // address is block.Address + i * 2, so i = 3 from 0x8000 gives 0x8006.
            IR_Write(Instruction.IR_CNTRL_SIG_CAPTURE);
            DR_Read16();
            throw new VerificationFailedException(block.Address + (i * 2), value, block[i]);
          }

          counter++;
          int currentProgress = (int)Math.Round(((double)counter / (double)counterMax) * 100);
          if (lastProgress != currentProgress)
          {
            ReportFlashVerifyingProgress(currentProgress);
            lastProgress = currentProgress;
          }
        }

        IR_Write(Instruction.IR_CNTRL_SIG_CAPTURE);
        // Without this read the whole operation fails!
        // There is something with synchronization that I missed.
        DR_Read16();
      }
      ReportFlashVerifyingProgress(100);
    }
  }
}
