using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Ralsanex.MiniToolbox.Views
{
    public class VncConnetionState
    {
        [DllImport("iphlpapi.dll")]
        static extern int GetTcpTable(
            IntPtr pTcpTable,
            ref int pdwSize,
            bool bOrder);

        [DllImport("iphlpapi.dll")]
        static extern int SetTcpEntry(IntPtr pTcprow);

        [DllImport("wsock32.dll")]
        static extern int ntohs(int netshort);
        [DllImport("wsock32.dll")]
        static extern int htons(int netshort);
        /// <summary>
        /// Values match the numeric state the TCP table reports; All (0) is only a filter meaning
        /// no state check.
        /// </summary>
        public enum State

        {
            All = 0,
            Closed = 1,
            Listen = 2,
            Syn_Sent = 3,
            Syn_Rcvd = 4,
            Established = 5,
            Fin_Wait1 = 6,
            Fin_Wait2 = 7,
            Close_Wait = 8,
            Closing = 9,
            Last_Ack = 10,
            Time_Wait = 11,
            Delete_TCB = 12
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_TCPROW
        {
            public int dwState;
            public int dwLocalAddr;
            public int dwLocalPort;
            public int dwRemoteAddr;
            public int dwRemotePort;
        }

        public static string[] Connections()
        {
            // int.MinValue works as the "any port" marker, since no real port has that value.
            return Connections(State.All, int.MinValue);
        }

        public static string[] Connections(State state, int portNumber)
        {
            //get all TCP connection
            MIB_TCPROW[] li = getTcpTable();
            //create a list to store results
            ArrayList arrLstConn = new ArrayList();
            for (int i = 0; i < li.Length; i++) //iterate through the list
            {
                // Ports come back from the table in network byte order in the low 16 bits, so
                // ntohs swaps them before comparing or printing, e.g. raw 0x0D17 becomes 5901.
                int localPort = ntohs(li[i].dwLocalPort);
                if (state == State.All || (int)state == li[i].dwState)
                {
                    if (portNumber == int.MinValue || portNumber == localPort)
                    {
                        string localIp =
                            IPIntToString(li[i].dwLocalAddr) + ":" + localPort;
                        string remoteIp =
                            IPIntToString(li[i].dwRemoteAddr) + ":" +
                            ntohs(li[i].dwRemotePort);
                        arrLstConn.Add(
                            localIp + "-" + remoteIp + "-" +
                            ((State)li[i].dwState) + "-" + li[i].dwState);
                    }
                }
            }
            return (string[])arrLstConn.ToArray(typeof(string));
        }


        static private MIB_TCPROW[] getTcpTable()
        {
            //define variable to store results
            IntPtr buffer = IntPtr.Zero;

            bool allocated = false;

            try
            {
                //define an integer to store returned size of structure
                int iBytes = 0;
                //call GetTcpTable to get table using bogus sizes
                GetTcpTable(IntPtr.Zero, ref iBytes, false);

                //assign a block of memory to buffer
                buffer = Marshal.AllocCoTaskMem(iBytes);

                //now mark as allocated - we must free this as well
                allocated = true;

                //call GetTcpTable again, this time the
                //pointer will be valid instead of null
                int ret = GetTcpTable(buffer, ref iBytes, false);
                //the table may have grown since the size query, so retry with the new size
                while (ret == 122)
                {
                    Marshal.FreeCoTaskMem(buffer);
                    allocated = false;
                    buffer = Marshal.AllocCoTaskMem(iBytes);
                    allocated = true;
                    ret = GetTcpTable(buffer, ref iBytes, false);
                }
                if (ret != 0)
                    throw new Exception("GetTcpTable returned " + ret);

                //store number of structures returned
                int structCount = Marshal.ReadInt32(buffer);

                //position buffer after the number of structures is stored
                IntPtr buffPos = buffer;
                // The table starts with a 4-byte row count, so the first MIB_TCPROW begins 4 bytes
                // in.
                buffPos = (IntPtr)((long)buffer + 4);

                //define our return variable with an appropriate size for the results
                MIB_TCPROW[] tcpRows = new MIB_TCPROW[structCount];

                //get the size of the structure
                int structSz = Marshal.SizeOf(new MIB_TCPROW());

                // Rows are read back to back, each five ints (20 bytes), with no padding between
                // them.
                for (int i = 0; i < structCount; i++)
                {
                    //marshal the pointer position into the structure and save to array
                    tcpRows[i] = (MIB_TCPROW)Marshal.PtrToStructure(
                        buffPos, typeof(MIB_TCPROW));
                    //move the position along so we can marshal the next struct
                    buffPos = (IntPtr)((long)buffPos + structSz);
                }
                //return the array to the calling method
                return tcpRows;
            }
            catch (Exception ex)
            {
                // Wrapping keeps only the inner exception's type name and message, not its stack
                // trace.
                throw new Exception("getTcpTable failed! [" + ex.GetType() + "," + ex.Message + "]");
            }
            finally
            {
                //make sure we deallocate the memory
                if (allocated)
                {
                    Marshal.FreeCoTaskMem(buffer);
                }
            }
        }

        static private int IPStringToInt(string IP)
        {
            // byte.Parse throws for any octet outside 0 to 255 or not numeric.
            if (IP.IndexOf(".") < 0)
                throw new Exception("Invalid IP address");
            string[] octetString = IP.Split('.');
            if (octetString.Length != 4)
                throw new Exception("Invalid IP address");
            byte[] addr = new byte[4];
            addr[0] = byte.Parse(octetString[0]);
            addr[1] = byte.Parse(octetString[1]);
            addr[2] = byte.Parse(octetString[2]);
            addr[3] = byte.Parse(octetString[3]);
            return BitConverter.ToInt32(addr, 0);
        }

        static private string IPIntToString(int IP)
        {
            // The address is in network order, so the bytes in memory already run first octet to
            // last; 0x0100007F prints as 127.0.0.1.
            byte[] addr = BitConverter.GetBytes(IP);
            return addr[0] + "." + addr[1] + "." + addr[2] + "." + addr[3];
        }
    }
}
