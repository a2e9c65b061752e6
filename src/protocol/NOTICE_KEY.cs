/*
 * Numbers for notice categories, serialized by value through protobuf-net, run from MAIL at 0 to
 * WE_AWARD at 10. MAIL is the zero default, so an unset key reads as MAIL. Values 6, 8 and 9 have
 * no member.
 */
namespace protocol
{
  [global::ProtoBuf.ProtoContract(Name=@"NOTICE_KEY")]
  public enum NOTICE_KEY
  {
          
    [global::ProtoBuf.ProtoEnum(Name=@"MAIL", Value=0)]
    MAIL = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT", Value=1)]
    ACHIEVEMENT = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"TASK_DAILY", Value=2)]
    TASK_DAILY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"SIGN", Value=3)]
    SIGN = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_APPLY", Value=4)]
    FRIEND_APPLY = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"VIP", Value=5)]
    VIP = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ACTION", Value=7)]
    ACTION = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"WE_AWARD", Value=10)]
    WE_AWARD = 10
  }

}
