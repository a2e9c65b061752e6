/// <summary>
/// Standard CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320, initial value and final xor
/// 0xFFFFFFFF): "123456789" gives 0xCBF43926.
/// </summary>
public static class CRCUtil
{
    private static readonly uint[] table = makeTable();

    private static uint[] makeTable()
    {
        uint[] result = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            uint c = i;
            for (int k = 0; k < 8; k++)
            {
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }
            result[i] = c;
        }
        return result;
    }

    public static uint GetCrc32(byte[] bytes)
    {
        uint crc = 0xFFFFFFFFu;
        for (int i = 0; i < bytes.Length; i++)
        {
            crc = table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
        }
        return crc ^ 0xFFFFFFFFu;
    }
}
