using System;
using System.Buffers.Binary;
using System.IO;
using ProtoCmd;

/// <summary>
/// Byte helpers of the network code and the frame format on the wire.
/// Frame (both directions, one per Message): 4-byte little-endian int32 payload length N,
/// 4-byte little-endian int32 CmdNumber, then N bytes of the protobuf-net payload of that
/// command's ProtoCmd message (N = 0 for a message without payload).
/// </summary>
public static class NetTools
{
    public const int FrameHeadLength = 8;

    /// <summary>The stream's bytes from offset to its end.</summary>
    public static byte[] MemoryStreamToBytes(MemoryStream ms, int offset)
    {
        byte[] all = ms.ToArray();
        byte[] data = new byte[all.Length - offset];
        Array.Copy(all, offset, data, 0, data.Length);
        return data;
    }

    /// <summary>Writes msg as one frame.</summary>
    public static void WriteFrame(Stream stream, Message msg)
    {
        int len = msg.msgData == null ? 0 : msg.msgData.Length;
        byte[] frame = new byte[FrameHeadLength + len];
        BinaryPrimitives.WriteInt32LittleEndian(frame, len);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), (int)msg.msgkey);
        if (len > 0)
        {
            Array.Copy(msg.msgData, 0, frame, FrameHeadLength, len);
        }
        stream.Write(frame, 0, frame.Length);
        stream.Flush();
    }

    /// <summary>Reads one frame; throws EndOfStreamException when the stream ends.</summary>
    public static Message ReadFrame(Stream stream)
    {
        byte[] head = new byte[FrameHeadLength];
        stream.ReadExactly(head, 0, FrameHeadLength);
        int len = BinaryPrimitives.ReadInt32LittleEndian(head);
        CmdNumber cmd = (CmdNumber)BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
        byte[] data = new byte[len];
        stream.ReadExactly(data, 0, len);
        return new Message(cmd, data);
    }
}
