using System;
using System.IO;

/// <summary>Text of a received message for the net log: "command:json".</summary>
public static class Proto2Json
{
    public static string ConvertProto2JsonString(Message msg, Type type)
    {
        object cmd = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(new MemoryStream(msg.msgData), null, type);
        return msg.msgkey + ":" + JsonFx.Json.JsonWriter.Serialize(cmd);
    }
}
