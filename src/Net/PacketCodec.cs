/*
 * Turns messages into length-prefixed frames and back for NetworkSystem. Encode builds the whole
 * frame, ReadFrame returns everything after the 4-byte length, and Decode parses that remainder.
 * PType maps type names to types both ways.
 */
using System;
using System.IO;
using System.Text;
using ProtoBuf;

// Frame, both ways: 4-byte big-endian length of the rest, 2-byte big-endian name length, the PType name (UTF-8), the protobuf body.
public static class PacketCodec
{
    /// <summary>
    /// 1 &lt;&lt; 20 is 1,048,576 bytes. A larger length prefix throws before any buffer is
    /// allocated.
    /// </summary>
    public const int MaxFrameLength = 1 << 20;

    public static byte[] Encode(PacketBase msg)
    {
        byte[] name = Encoding.UTF8.GetBytes(PType.GetName(msg.GetType()));
        MemoryStream ms = new MemoryStream();
        // Placeholder for the length, which is patched once the total size is known.
        ms.Write(new byte[4], 0, 4);
        ms.WriteByte((byte)(name.Length >> 8));
        ms.WriteByte((byte)name.Length);
        ms.Write(name, 0, name.Length);
        Serializer.NonGeneric.Serialize(ms, msg);
        byte[] frame = ms.ToArray();
        // The length excludes its own 4 bytes. Example: a 3-byte name and a 10-byte body give a
        // 19-byte frame, so len is 15 and the prefix is 00 00 00 0F.
        int len = frame.Length - 4;
        frame[0] = (byte)(len >> 24);
        frame[1] = (byte)(len >> 16);
        frame[2] = (byte)(len >> 8);
        frame[3] = (byte)len;
        return frame;
    }

    public static byte[] ReadFrame(Stream stream)
    {
        byte[] head = new byte[4];
        if (!ReadAll(stream, head, true))
        {
            return null;
        }
        int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
        // Rejecting lengths below 2 guarantees that Decode can always read the two name-length
        // bytes.
        if (len < 2 || len > MaxFrameLength)
        {
            throw new InvalidDataException("bad frame length " + len);
        }
        byte[] frame = new byte[len];
        // endAllowed is false, so a stream that ends mid-frame throws instead of returning a
        // partly filled frame.
        ReadAll(stream, frame, false);
        return frame;
    }

    public static PacketBase Decode(byte[] frame, out string name)
    {
        // The frame here starts at the name length, because ReadFrame has already stripped the
        // 4-byte prefix.
        int nameLen = (frame[0] << 8) | frame[1];
        if (2 + nameLen > frame.Length)
        {
            throw new InvalidDataException("bad name length " + nameLen);
        }
        name = Encoding.UTF8.GetString(frame, 2, nameLen);
        Type type = PType.FindType(name);
        // An unknown or non-PacketBase name returns null, but name is still set so the caller can
        // report it.
        if (type == null || !typeof(PacketBase).IsAssignableFrom(type))
        {
            return null;
        }
        // Example: with nameLen 3 in a 15-byte frame, the body starts at offset 5 and is 10 bytes
        // long.
        MemoryStream body = new MemoryStream(frame, 2 + nameLen, frame.Length - 2 - nameLen);
        return (PacketBase)Serializer.NonGeneric.Deserialize(type, body);
    }

    /// <summary>
    /// Loops because Stream.Read may return fewer bytes than asked for. It returns false only for
    /// an end before any byte when endAllowed is true, and any other end throws
    /// EndOfStreamException.
    /// </summary>
    private static bool ReadAll(Stream stream, byte[] buffer, bool endAllowed)
    {
        int got = 0;
        while (got < buffer.Length)
        {
            int n = stream.Read(buffer, got, buffer.Length - got);
            if (n <= 0)
            {
                if (got == 0 && endAllowed)
                {
                    return false;
                }
                throw new EndOfStreamException();
            }
            got += n;
        }
        return true;
    }
}
