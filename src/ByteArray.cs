using System;
using System.Text;

/// <summary>
/// Reads the packed base data in order. Numbers are big-endian: an int is 4 bytes, a float is the
/// 4 bytes of an IEEE single. A string is a 2-byte unsigned length followed by that many bytes of
/// UTF-8, so "" is just 00 00.
/// </summary>
public class ByteArray
{
    private byte[] data;
    private int position;

    public ByteArray(byte[] data)
    {
        this.data = data;
        position = 0;
    }

    /// <summary>
    /// Bytes left after the read position; 0 once everything has been read.
    /// </summary>
    public int bytesAvailable
    {
        get { return data.Length - position; }
    }

    public int readInt()
    {
        int value = (data[position] << 24) | (data[position + 1] << 16) | (data[position + 2] << 8) | data[position + 3];
        position += 4;
        return value;
    }

    public float readFloat()
    {
        return BitConverter.Int32BitsToSingle(readInt());
    }

    public string readString()
    {
        int length = (data[position] << 8) | data[position + 1];
        position += 2;
        string value = Encoding.UTF8.GetString(data, position, length);
        position += length;
        return value;
    }

    public byte[] readBytes(int length)
    {
        byte[] value = new byte[length];
        Array.Copy(data, position, value, 0, length);
        position += length;
        return value;
    }
}
