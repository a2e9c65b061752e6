// Stand-in game/battle server: reads and writes the frames of SocketClient and KcpClient.
using System;
using System.Buffers.Binary;
using System.IO;
using ProtoBuf;
using protocol;

namespace GameServer
{
    /// <summary>
    /// One protocol.Message per frame: int32 big-endian length of the rest (4 + body), uint32
    /// big-endian CRC32, the protobuf-net body. Frames sent carry CRC 0: the client does not check it.
    /// </summary>
    public static class Frames
    {
        public static byte[] pack(Message msg)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, msg);
            return SocketClient.pack(ms.ToArray(), 0);
        }

        /// <summary>
        /// The next frame of a TCP stream; null when the stream ends between frames.
        /// </summary>
        public static Message read(Stream stream)
        {
            byte[] head = new byte[8];
            if (!readFully(stream, head, 8))
            {
                return null;
            }
            int length = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(head, 0, 4));
            if (length < 4)
            {
                throw new IOException("bad frame length " + length);
            }
            byte[] body = new byte[length - 4];
            if (!readFully(stream, body, body.Length))
            {
                throw new EndOfStreamException();
            }
            return Serializer.Deserialize<Message>(new MemoryStream(body));
        }

        /// <summary>
        /// The frame a datagram holds; null when it holds none.
        /// </summary>
        public static Message read(byte[] datagram)
        {
            if (datagram.Length < 8)
            {
                return null;
            }
            int length = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(datagram, 0, 4));
            if (length < 4 || length > datagram.Length - 4)
            {
                return null;
            }
            return Serializer.Deserialize<Message>(new MemoryStream(datagram, 8, length - 4));
        }

        /// <summary>
        /// False when the stream ends before the first byte; an end inside the block throws.
        /// </summary>
        private static bool readFully(Stream stream, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    if (offset == 0)
                    {
                        return false;
                    }
                    throw new EndOfStreamException();
                }
                offset += read;
            }
            return true;
        }
    }
}
