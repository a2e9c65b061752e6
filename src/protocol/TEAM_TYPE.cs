/*
 * Two team kinds serialized by number; NORMAL__ is 0, the default when unset.
 */
namespace protocol
{
  [global::ProtoBuf.ProtoContract(Name=@"TEAM_TYPE")]
  public enum TEAM_TYPE
  {
          
    [global::ProtoBuf.ProtoEnum(Name=@"NORMAL__", Value=0)]
    NORMAL__ = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"DIY", Value=1)]
    DIY = 1
  }

}
