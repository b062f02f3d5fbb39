/*
 * Accepts TCP clients on a given local endpoint and hands each one, wrapped in an Endpoint, to a
 * caller-supplied handler, one connection at a time. Start runs the accept loop on a named
 * background thread, while Run runs it on the caller's thread and blocks until it ends. The
 * handler's return value decides whether the loop accepts another client, and any exception from
 * accepting or handling ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    public class TcpServer
    {
        private TcpListener tcpServer;
        private NewConnectionHandler newConnectionHandler;
        private Thread asyncServerThread;

        public TcpServer(IPEndPoint localAddress, NewConnectionHandler newConnectionHandler)
        {
            this.newConnectionHandler = newConnectionHandler;
            tcpServer = new TcpListener(localAddress);
        }

        public IPEndPoint LocalAddress { get { return (IPEndPoint)tcpServer.LocalEndpoint; } }

        public void Start(string threadName)
        {
            asyncServerThread = new Thread(RunTcpServer);
            asyncServerThread.Name = threadName;
            asyncServerThread.IsBackground = true;
            tcpServer.Start();
            asyncServerThread.Start();
        }

        public void Stop()
        {
            if (tcpServer != null)
            {
                // Stopping the listener makes a blocked AcceptTcpClient throw, which ends the
                // accept loop so Join can return; the listener is then cleared, so this instance
                // cannot be started again.
                tcpServer.Stop();
                if (asyncServerThread != null)
                {
                    asyncServerThread.Join();
                }
                asyncServerThread = null;
                tcpServer = null;
            }
        }

        public void Run()
        {
            var server = tcpServer;
            server.Start();
            RunTcpServer();
            server.Stop();
        }

        private void RunTcpServer()
        {
            var keepListening = false;
            do
            {
                TcpClient tcpNewClient = null;
                try
                {
                    tcpNewClient = tcpServer.AcceptTcpClient();
                    using (var endpoint = new Endpoint(tcpNewClient))
                    {
                        // The next client is not accepted until this handler returns.
                        keepListening = newConnectionHandler(endpoint);
                    }
                }
                catch (Exception)
                {
                    // if it's the accept socket has been closed by the main program, exception will indicate this!
                    // it does nothing different, as also means a disconnection occurred.
                    keepListening = false;
                }
            } while (keepListening == true);
        }
    }
}
