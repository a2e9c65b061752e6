using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Battle server link. The KCP library it was written for is outside code, so this stands on
/// plain UDP: one datagram carries one frame, laid out as SocketClient's (length, crc, Message).
/// Datagrams are read in Update, on the main thread, and each Message is handed to the callback.
/// </summary>
public class KcpClient
{
    private Action<MemoryStream> onReceive;
    private UdpClient udp;

    public KcpClient(Action<MemoryStream> onReceive)
    {
        this.onReceive = onReceive;
    }

    public void Connect(string ip, int port)
    {
        udp = new UdpClient();
        udp.Connect(ip, port);
    }

    /// <summary>
    /// A datagram the network refuses (no server listening yet) is dropped, as UDP would.
    /// </summary>
    public void Send(byte[] buffer, uint crc)
    {
        byte[] frame = SocketClient.pack(buffer, crc);
        try
        {
            udp.Send(frame, frame.Length);
        }
        catch (SocketException)
        {
        }
    }

    /// <summary>
    /// Called every FixedUpdate: delivers every datagram received since the last call, in order.
    /// </summary>
    public void Update()
    {
        IPEndPoint remote = null;
        while (true)
        {
            byte[] frame;
            try
            {
                if (udp.Available <= 0)
                {
                    return;
                }
                frame = udp.Receive(ref remote);
            }
            catch (SocketException)
            {
                // An ICMP refusal reported for an earlier send; reading goes on next Update.
                return;
            }
            if (frame.Length < 8)
            {
                continue;
            }
            int length = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(frame, 0, 4));
            if (length < 4 || length > frame.Length - 4)
            {
                continue;
            }
            onReceive(new MemoryStream(frame, 8, length - 4));
        }
    }

    public void Close()
    {
        if (udp != null)
        {
            udp.Close();
            udp = null;
        }
    }
}
