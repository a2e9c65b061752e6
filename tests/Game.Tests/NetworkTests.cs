/*
 * Checks the client's network layer against raw protobuf and a loopback socket. One test
 * round-trips a Message through ProtoBuf in memory. The other plays the game server with a
 * TcpListener: it reads the client's framed request through readFrame and readExactly, checks its
 * CRC and fields, and writes a framed reply that must reach a MsgManager listener. Parallel tests
 * are turned off for the assembly, because the socket test sets static state such as
 * Constant.GameServerPort, Model and the NetManager and MsgManager singletons.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using protocol;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NetworkTests
{
    /// <summary>
    /// Serializes and then deserializes from a fresh stream over the bytes. Every set field,
    /// including the nested request, must come back, and the response that was never set must stay
    /// null.
    /// </summary>
    [Fact]
    public void MessageSurvivesProtobufAsNetManagerWritesIt()
    {
        Message msg = new Message();
        msg.type = MSG.ArmyJoin;
        msg.uid = "u1";
        msg.seq = 7;
        msg.request = new Request();
        msg.request.armyJoinRequest = new ArmyJoinRequest();
        msg.request.armyJoinRequest.armyId = 42;

        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, msg);
        Message back = Serializer.Deserialize<Message>(new MemoryStream(ms.ToArray()));

        Assert.Equal(MSG.ArmyJoin, back.type);
        Assert.Equal("u1", back.uid);
        Assert.Equal(7, back.seq);
        Assert.Equal(42, back.request.armyJoinRequest.armyId);
        Assert.Null(back.response);
    }

    /// <summary>
    /// A frame is an 8-byte head followed by the body. The head holds a big-endian length and then
    /// a big-endian CRC, and the body is length - 4 bytes, so the length also counts the CRC field.
    /// For example, a head starting 00 00 00 14 gives a length of 20 and a 16-byte body.
    /// </summary>
    static byte[] readFrame(NetworkStream stream, out uint crc)
    {
        byte[] head = readExactly(stream, 8);
        int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
        crc = (uint)((head[4] << 24) | (head[5] << 16) | (head[6] << 8) | head[7]);
        return readExactly(stream, length - 4);
    }

    /// <summary>
    /// Read may return fewer bytes than asked for, so this loops until count bytes are in. A return
    /// of zero means the peer closed, and the assertion then fails the test instead of looping
    /// forever.
    /// </summary>
    static byte[] readExactly(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            Assert.True(n > 0, "connection closed");
            read += n;
        }
        return buffer;
    }

    [Fact]
    public void RequestGoesOutFramedAndReplyReachesMsgManagerListeners()
    {
        // Engine.Reset runs here and again in the finally block, so frame-driven engine state does
        // not carry between tests.
        Engine.Reset();
        // The state after the base data has loaded (Main.onBaseDataLoaded), with an empty skin table.
        BaseData.HeroSkinBaseMap = new System.Collections.Generic.Dictionary<int, HeroSkinBaseVo>();
        Model.init();
        // Port 0 lets the OS pick a free port. The client is pointed at that port through Constant
        // before Connect.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Constant.GameServerIp = "127.0.0.1";
        Constant.GameServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        MsgManager.Instance.init(new GameObject("net").AddComponent<WebSocketManager>());
        Message received = null;
        VelvitroEvent onJoin = e => received = e.data as Message;
        MsgManager.Instance.addEventListener(MSG.ArmyJoin, onJoin);
        try
        {
            NetManager.Instance.Connect(ServerEnum.game);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                NetworkStream stream = peer.GetStream();
                // Gives the client up to 100 waits of 20 ms to report itself connected before
                // sending. The loop does not assert if that never happens.
                for (int i = 0; i < 100 && !NetManager.Instance.isConnected(ServerEnum.game); i++)
                {
                    Thread.Sleep(20);
                }
                Message sent = new Message();
                sent.type = MSG.ArmyJoin;
                sent.seq = 3;
                sent.request = new Request();
                sent.request.armyJoinRequest = new ArmyJoinRequest();
                sent.request.armyJoinRequest.armyId = 9;
                NetManager.Instance.SendMessage(sent);

                uint crc;
                byte[] body = readFrame(stream, out crc);
                // The CRC in the head must equal CRCUtil.GetCrc32 over the body alone.
                Assert.Equal(CRCUtil.GetCrc32(body), crc);
                Message request = Serializer.Deserialize<Message>(new MemoryStream(body));
                Assert.Equal(MSG.ArmyJoin, request.type);
                Assert.Equal(9, request.request.armyJoinRequest.armyId);

                Message reply = new Message();
                reply.type = MSG.ArmyJoin;
                // The reply reuses the request's seq, which is compared with what the listener
                // receives.
                reply.seq = request.seq;
                reply.response = new Response();
                reply.response.armyJoinResponse = new ArmyJoinResponse();
                MemoryStream ms = new MemoryStream();
                Serializer.Serialize(ms, reply);
                // The reply is framed with the client's own SocketClient.pack, so its layout
                // matches what the client reads.
                byte[] frame = SocketClient.pack(ms.ToArray(), 0);
                stream.Write(frame, 0, frame.Length);

                // Each 10 ms wait also runs one 1/60-second engine frame so the client can process
                // what arrived. The loop allows up to 200 tries.
                for (int i = 0; i < 200 && received == null; i++)
                {
                    Thread.Sleep(10);
                    Engine.RunFrame(1f / 60);
                }
                Assert.NotNull(received);
                Assert.Equal(request.seq, received.seq);
                Assert.NotNull(received.response.armyJoinResponse);
            }
        }
        finally
        {
            // This cleanup runs even after a failed assertion, so the handler, the game connection
            // and the listener do not leak into the next test.
            MsgManager.Instance.removeEventListener(MSG.ArmyJoin, onJoin);
            NetManager.Instance.Close(ServerEnum.game);
            listener.Stop();
            Engine.Reset();
        }
    }
}
