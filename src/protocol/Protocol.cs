/*
 * Declares the protocol enums exchanged with the server through protobuf-net, each type also
 * marked Serializable. Each member's ProtoEnum Value is the number written on the wire and its
 * Name is the schema name. Renaming a C# member leaves the encoding unchanged, but changing a
 * Value breaks agreement with the other side. Reward rows read EXCLUSIVE_AWARD_TYPE to choose
 * their title and EXCLUSIVE_AWARD_TAKE_TYPE to choose their claim display.
 */
namespace protocol {
  
	/// <summary>
	/// Battle modes are numbered 0 to 9 without gaps; ALL at 0 is the C# default value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BATTLE_TYPE")]
	public enum BATTLE_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ALL", Value=0)]
		ALL = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ONE_VS_ALL", Value=1)]
		ONE_VS_ALL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"TWO_VS_ALL", Value=2)]
		TWO_VS_ALL = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ONE_VS_ONE", Value=3)]
		ONE_VS_ONE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"TWO_VS_TWO", Value=4)]
		TWO_VS_TWO = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Unlimit", Value=5)]
		Unlimit = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"BOMB", Value=6)]
		BOMB = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"GRAB_BALL", Value=7)]
		GRAB_BALL = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"FOOTBALL", Value=8)]
		FOOTBALL = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ZOMBIE", Value=9)]
		ZOMBIE = 9
	}
	
	/// <summary>
	/// Three statuses at 0, 1 and 2; LOADING at 0 is the C# default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BATTLE_STATUS")]
	public enum BATTLE_STATUS
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"LOADING", Value=0)]
		LOADING = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"BEGIN", Value=1)]
		BEGIN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"END", Value=2)]
		END = 2
	}
	
	/// <summary>
	/// LOSE is 0 and WIN is 2, with DRAW between them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BATTLE_RESULT")]
	public enum BATTLE_RESULT
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"LOSE", Value=0)]
		LOSE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"DRAW", Value=1)]
		DRAW = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=2)]
		WIN = 2
	}
	
	/// <summary>
	/// The Name strings keep the trailing underscores of BATTLEING_ and ARMY_ exactly as the
	/// members spell them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHAT_Type")]
	public enum CHAT_Type
	{
		[global::ProtoBuf.ProtoEnum(Name=@"WORLD", Value=0)]
		WORLD = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"PRIVATE", Value=1)]
		PRIVATE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"TEAM", Value=2)]
		TEAM = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLEING_", Value=3)]
		BATTLEING_ = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ARMY_", Value=4)]
		ARMY_ = 4
	}
	
	/// <summary>
	/// Four army chat events are numbered 0 to 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHAT_ARMY_TYPE")]
	public enum CHAT_ARMY_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"JOIN", Value=0)]
		JOIN = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"EXIT", Value=1)]
		EXIT = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"KICK", Value=2)]
		KICK = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"DEVOTE", Value=3)]
		DEVOTE = 3
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHAT_INFO_TYPE")]
	public enum CHAT_INFO_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"NORMAL_", Value=0)]
		NORMAL_ = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"SYSTEM", Value=1)]
		SYSTEM = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RED_BAG", Value=2)]
		RED_BAG = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ARMY_SYSTEM", Value=3)]
		ARMY_SYSTEM = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ARMY_REQUEST", Value=4)]
		ARMY_REQUEST = 4
	}
	
	/// <summary>
	/// SUCCESS is 3, not 0, so the default value 0 is ALEADY_GET rather than success.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ARMY_RED_GET_STATE")]
	public enum ARMY_RED_GET_STATE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ALEADY_GET", Value=0)]
		ALEADY_GET = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ALEADY_FINISH", Value=1)]
		ALEADY_FINISH = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_NUM_LIMIT", Value=2)]
		GET_NUM_LIMIT = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=3)]
		SUCCESS = 3
	}

	
	/// <summary>
	/// Values skip 9, 14, 18 and 20, so a loop over 0 to 22 meets numbers that name no member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ITEM_TYPE")]
	public enum ITEM_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
		NONE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"COIN", Value=1)]
		COIN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GOLD", Value=2)]
		GOLD = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EXP", Value=3)]
		EXP = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"TOOL", Value=4)]
		TOOL = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"HERO", Value=5)]
		HERO = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"SKIN", Value=6)]
		SKIN = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"SPAR", Value=7)]
		SPAR = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"DECOR_SKIN", Value=8)]
		DECOR_SKIN = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"DIAM", Value=10)]
		DIAM = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"GIFT", Value=11)]
		GIFT = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"SUIPIAN", Value=12)]
		SUIPIAN = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"ITEM", Value=13)]
		ITEM = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"MAX_RANK_SCORE", Value=15)]
		MAX_RANK_SCORE = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"HEAD_BOX_ID", Value=16)]
		HEAD_BOX_ID = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"SKIN_TEST", Value=17)]
		SKIN_TEST = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"HEAD_IMAGE", Value=19)]
		HEAD_IMAGE = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"MONTH_CARD", Value=21)]
		MONTH_CARD = 21,
		/// <summary>
		/// The guild devote item; its reward icon is drawn at a fixed size.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_DEVOTE", Value=22)]
		ITEM_TYPE_DEVOTE = 22
	}
	
	/// <summary>
	/// DECOR_SKIN_NONE at 0 is the default; the six decor kinds follow at 1 to 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DECOR_SKIN_TYPE")]
	public enum DECOR_SKIN_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"DECOR_SKIN_NONE", Value=0)]
		DECOR_SKIN_NONE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"NAME_BOX", Value=1)]
		NAME_BOX = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LEVEL_FLAG", Value=2)]
		LEVEL_FLAG = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FOREGROUND", Value=3)]
		FOREGROUND = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"BACKGROUND", Value=4)]
		BACKGROUND = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"BUBBLE", Value=5)]
		BUBBLE = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"PHANTOM", Value=6)]
		PHANTOM = 6
	}
    
	/// <summary>
	/// NORMAL at 0 is the default horn; SILVER_HORN and GOLD_HORN follow at 1 and 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HORN_Type")]
	public enum HORN_Type
	{
		[global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=0)]
		NORMAL = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"SILVER_HORN", Value=1)]
		SILVER_HORN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GOLD_HORN", Value=2)]
		GOLD_HORN = 2
	}
    
	/// <summary>
	/// This enum picks the reward row title: EXCLUSIVE_AWARD_NONE gives an empty string and LEVEL
	/// gives "LV" and the level. NEWBIE and DAILY fall to the label chosen by condition Id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EXCLUSIVE_AWARD_TYPE")]
	public enum EXCLUSIVE_AWARD_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"EXCLUSIVE_AWARD_NONE", Value=0)]
		EXCLUSIVE_AWARD_NONE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"NEWBIE", Value=1)]
		NEWBIE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY", Value=2)]
		DAILY = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LEVEL", Value=3)]
		LEVEL = 3
	}

    /// <summary>
    /// This enum picks the reward row state: TAKE and NON_TAKE each show a sprite, and CAN_TAKE
    /// shows the claim button and keeps the tab's red point on. The claim response sets TAKE.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EXCLUSIVE_AWARD_TAKE_TYPE")]
	public enum EXCLUSIVE_AWARD_TAKE_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"NON_TAKE", Value=0)]
		NON_TAKE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"TAKE", Value=1)]
		TAKE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CAN_TAKE", Value=2)]
		CAN_TAKE = 2
	}
}
