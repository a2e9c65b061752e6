using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Threading;

// One protocol.Message per frame, in both directions (KcpClient puts the same frame in one
// datagram):
//   bytes 0-3   length: number of bytes after this field (4 + body length), int32 big-endian
//   bytes 4-7   crc: the CRC32 NetManager passes with the message (0 for unverified ones),
//               uint32 big-endian; the client does not check it on frames it receives
//   bytes 8-    body: the Message as written by protobuf-net's Serializer.Serialize
// NetManager.OnReceive gets the body alone.
public class SocketClient
{
    private TcpClient client;
    private NetworkStream stream;
    private volatile bool connected;
    // Set by Close: after it no callback reaches NetManager.
    private volatile bool closed;
    private readonly object sendLock = new object();

    /// <summary>
    /// Connects in the background; NetManager hears onConnectSuccess (isConnected is already true
    /// then) or onConnectFail from the connecting thread.
    /// </summary>
    public void SendConnect(string ip, int port)
    {
        client = new TcpClient();
        client.NoDelay = true;
        try
        {
            client.BeginConnect(ip, port, onConnect, null);
        }
        catch (Exception)
        {
            connectFailed();
        }
    }

    private void onConnect(IAsyncResult result)
    {
        try
        {
            client.EndConnect(result);
            stream = client.GetStream();
        }
        catch (Exception)
        {
            connectFailed();
            return;
        }
        if (closed)
        {
            return;
        }
        connected = true;
        NetManager.Instance.onConnectSuccess(this);
        Thread readThread = new Thread(readLoop);
        readThread.IsBackground = true;
        readThread.Start();
    }

    private void connectFailed()
    {
        if (!closed)
        {
            client.Close();
            NetManager.Instance.onConnectFail(this);
        }
    }

    public bool isConnected()
    {
        return connected;
    }

    /// <summary>
    /// Sends one frame; nothing is sent before the connection is up or after it is lost.
    /// </summary>
    public void SendMessage(byte[] buffer, uint crc)
    {
        if (!connected)
        {
            return;
        }
        byte[] frame = pack(buffer, crc);
        try
        {
            lock (sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }
        catch (Exception)
        {
            lost();
        }
    }

    /// <summary>
    /// Builds a frame (layout at the top of this file) around a serialised Message.
    /// </summary>
    public static byte[] pack(byte[] body, uint crc)
    {
        byte[] frame = new byte[8 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(frame, 0, 4), 4 + body.Length);
        BinaryPrimitives.WriteUInt32BigEndian(new Span<byte>(frame, 4, 4), crc);
        Buffer.BlockCopy(body, 0, frame, 8, body.Length);
        return frame;
    }

    /// <summary>
    /// Splits the stream into frames and hands each body to NetManager.OnReceive, until the
    /// connection ends.
    /// </summary>
    private void readLoop()
    {
        byte[] head = new byte[8];
        try
        {
            while (true)
            {
                readFully(head, 8);
                int length = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(head, 0, 4));
                if (length < 4)
                {
                    throw new IOException("bad frame length " + length);
                }
                byte[] body = new byte[length - 4];
                readFully(body, body.Length);
                NetManager.Instance.OnReceive(body);
            }
        }
        catch (Exception)
        {
            lost();
        }
    }

    private void readFully(byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int read = stream.Read(buffer, offset, count - offset);
            if (read <= 0)
            {
                throw new EndOfStreamException();
            }
            offset += read;
        }
    }

    /// <summary>
    /// A connection broken by the other side or the network: reported once through onOffline,
    /// never after Close.
    /// </summary>
    private void lost()
    {
        lock (sendLock)
        {
            if (closed || !connected)
            {
                return;
            }
            connected = false;
        }
        client.Close();
        NetManager.Instance.onOffline(this);
    }

    /// <summary>
    /// Closes the connection without telling NetManager.
    /// </summary>
    public void Close()
    {
        closed = true;
        connected = false;
        if (client != null)
        {
            client.Close();
        }
    }
}
