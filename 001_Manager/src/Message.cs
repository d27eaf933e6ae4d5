using ProtoCmd;

public class Message
{
    public Message(CmdNumber key, byte[] data)
    {
    }

    public byte[] msgData;

    public CmdNumber msgkey;
}
