/*
 * Finds the serial port a GPS receiver is sending on by opening candidate ports at several baud
 * rates and checking whether the lines read are NMEA sentences. A pass builds the candidate list
 * from the registry, starts one probe thread per port and waits until the last thread signals
 * completion. A thread reports a hit by setting gpsPort under a lock, and the other threads stop
 * at their next baud rate once they see it. The winning rate is moved to the front of the saved
 * list, and a static count of running probe threads keeps passes from overlapping.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// Allows to detect if a gps emit on a serial port
    /// </summary>
    internal class SerialDetection
    {
        /// <summary>
        /// Milliseconds each probe ReadLine may wait before giving up on the current baud rate.
        /// </summary>
        private const int ReadTimeOut = 2000;

        /// <summary>
        /// Windows lists present serial devices in this key, with the device name as the value name
        /// and the port name, such as COM3, as the data.
        /// </summary>
        private static readonly string serialComRegKey = @"HARDWARE\DEVICEMAP\SERIALCOMM";

        /// <summary>
        /// Count of probe threads still running; 0 means no pass is active, and because the field
        /// is static this holds across all instances.
        /// </summary>
        private static int scanPortThreadExited = 0;
        private List<int> baudRateToTest;
        private ManualResetEvent scanPortThreadSignal;
        private ManualResetEvent scanPortThreadCompletedSignal;
        private string portToTest;
        private SerialPort gpsPort;
        private static object gpsPortLock = new Object();
        private object serialPortLock;

        /// <summary>
        /// Loads the saved baud order from the registry and falls back to the built-in order when
        /// none is saved, so the list is never empty afterwards, which ReorderBaudList relies on.
        /// </summary>
        public SerialDetection()
        {
            this.scanPortThreadCompletedSignal = null;
            this.serialPortLock = new object();
            this.baudRateToTest = RegistryAccess.GetBaudList();
            if (this.baudRateToTest.Count == 0)
            {
                this.baudRateToTest = new List<int>(new int[] { 4800, 38400, 9600, 19200, 57600, 115200 });
            }
        }

        public static string SerialComRegKey
        {
            get { return SerialDetection.serialComRegKey; }
        }

        /// <summary>
        /// Detect gps
        /// </summary>
        /// <param name="timeout">TimeSpan, specify how long the method will try to find the gps</param>
        /// <param name="excludedComPort">List of string, containing all com port not to check.</param>
        /// <returns>SerialPort class, opened and ready to read, null if failed</returns>
        internal SerialPort DetectGPS(TimeSpan timeout, List<string> excludedComPort)
        {
            // Repeats full detection passes with a 500 ms pause between them until a port is
            // found, the service kill signal is raised or the timeout has elapsed; as a do-while
            // it makes one pass even for a zero timeout.
            DateTime dtStart = DateTime.Now;
            SerialPort sp = null;

            do
            {
                if (ServiceLogic.KillSignal)
                {
                    sp = null;
                    break;
                }

                sp = this.DetectGPS(excludedComPort);
                if (sp != null)
                {
                    break;
                }

                Thread.Sleep(500);
            }
            while (DateTime.Now.Subtract(dtStart) < timeout);

            return sp;
        }

        /// <summary>
        /// Detect gps
        /// </summary>
        /// <param name="excludedComPort">List of string, containing all com port not to check.</param>
        /// <returns>SerialPort class, opened and ready to read, null if failed</returns>
        internal SerialPort DetectGPS(List<string> excludedComPort)
        {
            // One pass: with automatic detection disabled only the port configured in the registry
            // is probed; otherwise every listed serial port not excluded by the registry or by the
            // caller is probed.
            ConsoleHelper.WriteLine("Gps detection started.");
            List<string> portList = new List<string>();
            if (RegistryAccess.IsAutomaticDetectionDisabled())
            {
                string port = RegistryAccess.GetComPort();
                if (port != null)
                {
                    portList.Add(port);
                }
            }
            else
            {
                portList = this.BuildPortList(excludedComPort);
            }

            // Claims the counter only when it is 0, setting it to the number of threads about to
            // start; a nonzero previous value means another pass is still running. With an empty
            // port list the counter stays 0 and no thread is started.
            if (Interlocked.CompareExchange(ref SerialDetection.scanPortThreadExited, portList.Count, 0) > 0)
            {
                throw new DetectionAlreadyInProgressException();
            }

            this.gpsPort = null;

            while (this.scanPortThreadCompletedSignal != null)
            {
                Thread.Sleep(0);
            }

            if (portList.Count > 0)
            {
                this.scanPortThreadCompletedSignal = new ManualResetEvent(false);

                foreach (string portName in portList)
                {
                    // The port name is handed over through a field, so each thread must copy it
                    // before the next iteration overwrites it; the loop waits on
                    // scanPortThreadSignal until the new thread has done so.
                    this.portToTest = string.Copy(portName);
                    Thread ScanPortThreadTemp = new Thread(new ThreadStart(this.ScanPortThread));

                    this.scanPortThreadSignal = new ManualResetEvent(false);
                    ScanPortThreadTemp.Start();
                    this.scanPortThreadSignal.WaitOne();
                    this.scanPortThreadSignal.Close();
                }

                // Blocks until the last probe thread has finished, with no timeout, so the pass
                // lasts as long as the slowest port.
                this.scanPortThreadCompletedSignal.WaitOne();
                this.scanPortThreadCompletedSignal.Close();
                this.scanPortThreadCompletedSignal = null;
            }

            if (this.gpsPort != null)
            {
                // Example: with 4800, 38400, 9600 saved and a hit at 9600, the list becomes 9600,
                // 4800, 38400 and is saved; a hit at the first rate leaves the registry unchanged.
                if (this.ReorderBaudList(this.gpsPort.BaudRate))
                {
                    RegistryAccess.SaveBaudList(this.baudRateToTest);
                }

                // In fixed-port mode the found port is written back to tty as its number.
                if (RegistryAccess.IsAutomaticDetectionDisabled())
                {
                    RegistryAccess.SaveComPort(this.gpsPort.PortName);
                }
                ConsoleHelper.WriteLine(String.Format("Found gps. Port: {0}, baud: {1}",
                    this.gpsPort.PortName.ToString(),
                    this.gpsPort.BaudRate.ToString()));
            }
            else
            {
                ConsoleHelper.WriteLine("Gps not found");
            }
            return this.gpsPort;
        }

        /// <summary>
        /// Moves baud to the front of the list and returns true, or returns false without a change
        /// when it is already first. Index 0 is read without a check, so the list must not be
        /// empty.
        /// </summary>
        private bool ReorderBaudList(int baud)
        {
            if (this.baudRateToTest[0] == baud)
            {
                return false;
            }

            this.baudRateToTest.Remove(baud);
            this.baudRateToTest.Insert(0, baud);
            return true;
        }

        /// <summary>
        /// Scans a serial port for nmea data.
        /// Exit when detect a gps connected, a thread has detect a gps, or the baud rate is no more available.
        /// </summary>
        private void ScanPortThread()
        {
            // Copies the handed-over name first and only then releases DetectGPS to start the next
            // thread.
            string portName = string.Copy(this.portToTest);

            this.scanPortThreadSignal.Set();

            int baudRateListCount;
            // The count is read once, so each thread tries the rates in the order the list had
            // when the thread started.
            lock (((ICollection)this.baudRateToTest).SyncRoot)
            {
                baudRateListCount = this.baudRateToTest.Count;
            }

            for (int myIndex = 0; myIndex < baudRateListCount; myIndex++)
            {
                if (ServiceLogic.KillSignal)
                {
                    break;
                }

                bool foundGps;
                lock (SerialDetection.gpsPortLock)
                {
                    foundGps = this.gpsPort != null;
                }
                if (foundGps)
                {
                    break;
                }

                int baudRate;
                lock (((ICollection)this.baudRateToTest).SyncRoot)
                {
                    baudRate = this.baudRateToTest[myIndex];
                }

                SerialPort tempPort = null;
                try
                {
                    tempPort = new SerialPort(portName, baudRate, SerialPort.DataParity.Parity_None, 8, 1);

                    tempPort.Timeout = ReadTimeOut;
                    tempPort.NewLine = Environment.NewLine;
                    ConsoleHelper.WriteLine("Trying port " + tempPort.PortName + " at " + baudRate + "bauds");
                    tempPort.Open();
                    // A port counts as a GPS when one of its first three lines is NMEA; a timeout
                    // on any read moves on to the next baud rate.
                    for (int i = 0; i < 3; i++) //read 3 line at most
                    {
                        if (ServiceLogic.KillSignal)
                        {
                            break;
                        }

                        if (NMEA.IsNMEA(tempPort.ReadLine()))
                        {
                            lock (SerialDetection.gpsPortLock)
                            {
                                // The probing port is closed in the finally block, so the result
                                // is a fresh object with the same name, baud rate and framing, not
                                // the open probe.
                                this.gpsPort = new SerialPort(portName, baudRate, SerialPort.DataParity.Parity_None, 8, 1);
                                this.gpsPort.Timeout = ReadTimeOut;
                                this.gpsPort.NewLine = Environment.NewLine;
                            }
                            break;
                        }
                    }
                }
                catch (TimeoutException)
                {
                    // just try the next baud rate value
                }
                catch (Exception ex)
                {
                    // SerialPort.Open reports every failure as IOException and ReadLine throws
                    // ApplicationException on a closed port, so both end probing of this port; any
                    // other exception type propagates out of the thread.
                    if (ex is System.IO.IOException || ex is ApplicationException)
                    {
                        //break, no more port to test
                        break;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    if (tempPort != null)
                    {
                        if (tempPort.IsOpen)
                        {
                            tempPort.Close();
                        }

                        tempPort.Dispose();
                    }
                }
            }
            // The thread whose decrement brings the counter to 0 wakes DetectGPS; this runs
            // whether the loop ended by its condition or by a break.
            if (Interlocked.Decrement(ref SerialDetection.scanPortThreadExited) <= 0)
            {
                this.scanPortThreadCompletedSignal.Set();
            }
        }

        /// <summary>
        /// Returns uppercased port names from the SERIALCOMM key whose device name contains none of
        /// the registry exclusion fragments and whose port is not in portToExclude. The fragment
        /// test is a case-sensitive substring match on the device name, while portToExclude must
        /// match the uppercased port name exactly.
        /// </summary>
        private List<string> BuildPortList(List<string> portToExclude)
        {
            List<string> excludedComPort = RegistryAccess.GetExcludedUartsList();
            List<string> comDevice = new List<string>();

            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(SerialComRegKey, false);
            if (registryKey != null)
            {
                string[] uarts = registryKey.GetValueNames();
                foreach (string name in uarts)
                {
                    bool illegal = false;
                    foreach (string exclude in excludedComPort)
                    {
                        if (name.Contains(exclude))
                        {
                            illegal = true;
                            break;
                        }
                    }
                    if (!illegal)
                    {
                        string comPort = registryKey.GetValue(name).ToString().ToUpper();
                        if (comPort.StartsWith("COM"))
                        {
                            if (portToExclude == null || (portToExclude != null && !portToExclude.Contains(comPort)))
                            {
                                comDevice.Add(comPort);
                            }
                        }
                    }
                }
                registryKey.Close();
            }
            return comDevice;
        }
    }
}
