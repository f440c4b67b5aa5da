using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// TCP client of the game server's text protocol. The constructor connects before it returns;
    /// SendCommand writes a text as it is given (null while not connected); OnCommandReceived gets
    /// only whole lines, each ending with '\n', on the reading thread; OnDisconnected is raised
    /// when the server closes the connection or it fails.
    /// </summary>
    public class AsyncSocketClient : IDisposable
    {
        public event Action<string> OnCommandReceived;
        public event Action<SocketAsyncEventArgs> OnDisconnected;

        /// <summary>
        /// Never raised: the constructor has connected before anyone can listen.
        /// </summary>
        public event Action<bool> OnConnected;

        public ICommand SendCommand { get; private set; }

        readonly Socket socket;
        volatile bool closed;

        /// <param name="flag">the callers' third argument; this client does not use it</param>
        public AsyncSocketClient(IPAddress ipAddress, int port, bool flag)
        {
            socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(new IPEndPoint(ipAddress, port));
            }
            catch (SocketException ex)
            {
                closed = true;
                ModCommon.TraceLog("AsyncSocketClient connect " + ipAddress + ":" + port + " " + ex.Message);
                return;
            }
            SendCommand = new Command<string>(Send);
            Task.Run(ReceiveLoop);
        }

        public bool Connected
        {
            get { return !closed && socket.Connected; }
        }

        void Send(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            lock (socket)
            {
                socket.Send(data);
            }
        }

        async Task ReceiveLoop()
        {
            byte[] buffer = new byte[8192];
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
            Decoder decoder = Encoding.UTF8.GetDecoder();
            StringBuilder pending = new StringBuilder();
            SocketError error = SocketError.Success;
            try
            {
                while (true)
                {
                    int count = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), SocketFlags.None);
                    if (count == 0)
                    {
                        error = SocketError.ConnectionReset;
                        break;
                    }
                    int charCount = decoder.GetChars(buffer, 0, count, chars, 0);
                    pending.Append(chars, 0, charCount);

                    // Hand on the complete lines; keep the part after the last '\n' for the next read.
                    string text = pending.ToString();
                    int end = text.LastIndexOf('\n');
                    if (end >= 0)
                    {
                        pending.Remove(0, end + 1);
                        OnCommandReceived?.Invoke(text.Substring(0, end + 1));
                    }
                }
            }
            catch (SocketException ex)
            {
                error = ex.SocketErrorCode;
            }
            catch (ObjectDisposedException)
            {
                error = SocketError.OperationAborted;
            }
            if (!closed)
            {
                closed = true;
                SendCommand = null;
                OnDisconnected?.Invoke(new SocketAsyncEventArgs { SocketError = error });
            }
        }

        /// <summary>
        /// Closes the connection without raising OnDisconnected.
        /// </summary>
        public void Disconnect()
        {
            closed = true;
            SendCommand = null;
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            socket.Close();
        }

        public void Dispose()
        {
            Disconnect();
            socket.Dispose();
        }
    }
}
