/*
 * Rank categories are serialized by number through protobuf-net. NONE_ is the zero default, so an
 * unset type selects no named ranking. The values skip 3 to 5, leaving those integers without a
 * member.
 */
namespace protocol
{
  [global::ProtoBuf.ProtoContract(Name=@"RANK_TYPE")]
  public enum RANK_TYPE
  {
          
    [global::ProtoBuf.ProtoEnum(Name=@"NONE_", Value=0)]
    NONE_ = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"VSALL", Value=1)]
    VSALL = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FIGHT", Value=2)]
    FIGHT = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"MAXSCORE", Value=6)]
    MAXSCORE = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"REDBAG", Value=7)]
    REDBAG = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ARMY", Value=8)]
    ARMY = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT_LV", Value=9)]
    ACHIEVEMENT_LV = 9
  }

}
