/*
 * Online states are encoded by number through protobuf-net. OFFLINE is 0, so an unset status reads
 * as offline, and the values rise through ONLINE, TEAMING and BATTLEING.
 */
namespace protocol
{
  [global::ProtoBuf.ProtoContract(Name=@"ONLINE_STATUS")]
  public enum ONLINE_STATUS
  {
          
    [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE", Value=0)]
    OFFLINE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ONLINE", Value=1)]
    ONLINE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"TEAMING", Value=2)]
    TEAMING = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLEING", Value=3)]
    BATTLEING = 3
  }

}
