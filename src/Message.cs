using ProtoCmd;

/// <summary>
/// One network message: its command number and the protobuf-net payload of that command's
/// ProtoCmd message (null or empty for none).
/// </summary>
public class Message
{
    public Message(CmdNumber key, byte[] data)
    {
        msgkey = key;
        msgData = data;
    }

    public byte[] msgData;

    public CmdNumber msgkey;
}
