/*
 * Defines the envelope that carries a server reply as protobuf data through protobuf-net. It holds
 * one optional string, errcode, under tag 1 and a long set of optional sub-messages. Each
 * sub-message lives in a private field that a plain get/set property exposes, and the property's
 * ProtoMember attribute fixes its wire tag. On a read, protobuf-net builds the object with the
 * parameterless constructor, so every member starts at its initializer, then assigns only the
 * members whose tags appear; which replies arrived shows in which properties are non-null. Tags
 * with no member here go to extensionObject through IExtensible, so a read followed by a write
 * keeps them.
 */
using System;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protocol {
/// <summary>
/// The contract name Response is the name protobuf-net gives this message in schema output. The
/// bytes on the wire carry only tag numbers, so renaming this class or any property leaves the
/// encoding as it is, while changing a tag number changes what the other side decodes. Serializable
/// also marks the type for .NET runtime serialization, which is a separate path from the protobuf
/// one.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The serializer creates instances through this parameterless constructor. The field
    /// initializers run as part of it, which is what gives errcode its empty string and every
    /// sub-response its null before any input is applied.
    /// </summary>
    public Response() {}
    
    /// <summary>
    /// Starts as the empty string rather than null, matching the DefaultValue on errcode. A reply
    /// with no tag 1 therefore reads back as "", and code that compares or measures errcode only
    /// meets null if something assigns null to it.
    /// </summary>
    private string _errcode = string.Empty;
    /// <summary>
    /// Every sub-response field from here down starts null, and null is the marker for absent.
    /// protobuf-net writes nothing for a null member, and a read that finds no data for a tag
    /// leaves its field null. The order of these declarations has no effect on the encoding; only
    /// the tag numbers on the properties count.
    /// </summary>
    private LoginResponse _loginResponse = null;
    private BattleSyncResponse _battleSyncResponse = null;
    private BattleLoadingResponse _battleLoadingResponse = null;
    private BattleStatusResponse _battleStatusResponse = null;
    private TeamListResponse _teamListResponse = null;
    private MatchBattleInfoResponse _matchBattleInfoResponse = null;
    private BattleEndResponse _battleEndResponse = null;
    private HeroBuyResponse _heroBuyResponse = null;
    private SkinBuyResponse _skinBuyResponse = null;
    private OnlineDurationResponse _onlineDurationResponse = null;
    private FriendListResponse _friendListResponse = null;
    private FriendAddListResponse _friendAddListResponse = null;
    private FriendAddSearchResponse _friendAddSearchResponse = null;
    private FriendApplyListResponse _friendApplyListResponse = null;
    private ArenaSubRankListResponse _arenaSubRankListResponse = null;
    private ArenaSubRankResponse _arenaSubRankResponse = null;
    private TeamByApplyResponse _teamByApplyResponse = null;
    private TeamByRefuseResponse _teamByRefuseResponse = null;
    private FCMSetResponse _fCMSetResponse = null;
    private TeamCreateResponse _teamCreateResponse = null;
    private RankListResponse _rankListResponse = null;
    private RecentContactListResponse _recentContactListResponse = null;
    private MailListResponse _mailListResponse = null;
    private MailRewardResponse _mailRewardResponse = null;
    private MailDelResponse _mailDelResponse = null;
    private AchievementRewardResponse _achievementRewardResponse = null;
    private AchievementListResponse _achievementListResponse = null;
    private ChatSendResponse _chatSendResponse = null;
    private ChatListResponse _chatListResponse = null;
    private ChatAsynResponse _chatAsynResponse = null;
    private ChatPrivateRecentListResponse _chatPrivateRecentListResponse = null;
    private SignListResponse _signListResponse = null;
    private SignRewardResponse _signRewardResponse = null;
    private TaskDailyRewardResponse _taskDailyRewardResponse = null;
    private TaskWeeklyAcRewardResponse _taskWeeklyAcRewardResponse = null;
    private TaskDailyListResponse _taskDailyListResponse = null;
    private NoticeResponse _noticeResponse = null;
    private HeartbeatResponse _heartbeatResponse = null;
    private ChatTextCheckResponse _chatTextCheckResponse = null;
    private ExchangeCodeResponse _exchangeCodeResponse = null;
    private NameSetResponse _nameSetResponse = null;
    private HeadImageBuyResponse _headImageBuyResponse = null;
    private SkinBuyForFriendResponse _skinBuyForFriendResponse = null;
    /// <summary>
    /// Declared among the lower fields but paired with tag 95. The position of a field in this list
    /// says nothing about its tag, so read the attribute on the property when matching a field to
    /// the wire.
    /// </summary>
    private BattleStartResponse _battleStartResponse = null;
    private LimitActionListResponse _limitActionListResponse = null;
    private ActionConditionListResponse _actionConditionListResponse = null;
    private ActionConditionAwardResponse _actionConditionAwardResponse = null;
    private FirstRechargeRewardResponse _firstRechargeRewardResponse = null;
    private VipRewardResponse _vipRewardResponse = null;
    private VipInfoResponse _vipInfoResponse = null;
    private SkinEquipResponse _skinEquipResponse = null;
    private ChatBlackListResponse _chatBlackListResponse = null;
    private SeasonInfoResponse _seasonInfoResponse = null;
    /// <summary>
    /// The four MonthCard fields and _WeAwardReceiveResponse keep an upper-case first letter
    /// because their properties are spelled exactly like their types. Only the matching property in
    /// this class reads or writes each of these private fields.
    /// </summary>
    private MonthCardInfoResponse _MonthCardInfoResponse = null;
    private MonthCardBuyResponse _MonthCardBuyResponse = null;
    private MonthCardBuyForFriendResponse _MonthCardBuyForFriendResponse = null;
    private MonthCardTakeRewardResponse _MonthCardTakeRewardResponse = null;
    private ToolBuyResponse _toolBuyResponse = null;
    private DecorSkinBuyResponse _decorSkinBuyResponse = null;
    private ToolBuyForFriendResponse _toolBuyForFriendResponse = null;
    private DecorSkinBuyForFriendResponse _decorSkinBuyForFriendResponse = null;
    private ToolEquipResponse _toolEquipResponse = null;
    private ToolUnEquipResponse _toolUnEquipResponse = null;
    private UserListResponse _userListResponse = null;
    private SparShopBuyResponse _sparShopBuyResponse = null;
    private SparShopGetResponse _sparShopGetResponse = null;
    private UserInfoBaseResponse _userInfoBaseResponse = null;
    private DecorSkinEquipResponse _decorSkinEquipResponse = null;
    private UserInfoBattleRecordResponse _userInfoBattleRecordResponse = null;
    private UserInfoBattleResponse _userInfoBattleResponse = null;
    private BattleConsumToolResponse _battleConsumToolResponse = null;
    private ItemNumListResponse _itemNumListResponse = null;
    private ItemNumResponse _itemNumResponse = null;
    private RechargeResponse _rechargeResponse = null;
    private LuckDrawResponse _luckDrawResponse = null;
    private ArmyCreateResponse _armyCreateResponse = null;
    private ArmyJoinResponse _armyJoinResponse = null;
    private ArmySearchResponse _armySearchResponse = null;
    private ArmyInfoResponse _armyInfoResponse = null;
    private ArmyListResponse _armyListResponse = null;
    private ArmyUserListResponse _armyUserListResponse = null;
    private ArmyRenameResponse _armyRenameResponse = null;
    private ArmyDevoteInfoResponse _armyDevoteInfoResponse = null;
    private ArmyChatInfoListResponse _armyChatInfoListResponse = null;
    private ArmyRankListResponse _armyRankListResponse = null;
    private ArmyRedSendResponse _armyRedSendResponse = null;
    private ArmyDevoteSendResponse _armyDevoteSendResponse = null;
    private ArmyDevoteRewardResponse _armyDevoteRewardResponse = null;
    private ArmyRedGetResponse _armyRedGetResponse = null;
    private ArmyRedInfoResponse _armyRedInfoResponse = null;
    private ArmyShopListResponse _armyShopListResponse = null;
    private ArmyShopBuyResponse _armyShopBuyResponse = null;
    private ArmyShopRefreshResponse _armyShopRefreshResponse = null;
    private ArmyUserOnlineListResponse _armyUserOnlineListResponse = null;
    private ArmyRequestHelpResponse _armyRequestHelpResponse = null;
    private ArmyRequestInfoResponse _armyRequestInfoResponse = null;
    private ClientJsonGetWeAwardResponse _clientJsonGetWeAwardResponse = null;
    private WeAwardReceiveResponse _WeAwardReceiveResponse = null;
    private MarkSetResponse _markSetResponse = null;
    private AchievementLevelAwardResponse _achievementLevelAwardResponse = null;
    private AchievementLevelListResponse _achievementLevelListResponse = null;
    /// <summary>
    /// Backs the member with the highest tag in this class, 160.
    /// </summary>
    private BattleFrameListResponse _battleFrameListResponse = null;

    /// <summary>
    /// Holds the protobuf-net extension store for this instance. It stays null until
    /// GetExtensionObject is called with createIfMissing true, and that is where bytes read under
    /// unmapped tags are put. It carries no ProtoMember attribute, so it is never encoded as a
    /// field of its own.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// Tag 1 is a length-delimited string, so its key byte is (1 &lt;&lt; 3) | 2 = 10, or 0x0A. The
    /// value "ok" would go out as 0x0A 0x02 followed by its two bytes. Because of DefaultValue(""),
    /// an empty errcode counts as the default and is left out of the output, and the receiver gets
    /// "" back from the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string errcode
    {
      // Returns the stored string as is. With no tag 1 in the input, this is the initializer's
      // empty string. If tag 1 appears more than once, protobuf's rule for scalar fields keeps the
      // last occurrence.
      get { return _errcode; }
      // The setter does no check, so null is accepted. protobuf-net then skips the member on
      // write, and a receiver of that message sees the empty string. After a round trip, null and
      // "" cannot be told apart.
      set { _errcode = value; }
    }

    /// <summary>
    /// Tag 2 gives the key byte (2 &lt;&lt; 3) | 2 = 18, or 0x12. DataFormat.Default on a
    /// message-typed member means the sub-message is written length-prefixed under that key. A
    /// reader can therefore step over its bytes by the length alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LoginResponse loginResponse
    {
      // Returns null when tag 2 was absent. If the input holds tag 2 more than once, protobuf-net
      // merges the later occurrence into the object already stored here rather than replacing it,
      // as protobuf does for embedded messages.
      get { return _loginResponse; }
      // Assigning stores the reference without validation and clears no other sub-response.
      // Nothing in this class limits how many sub-responses are set at once, and each non-null one
      // is written under its own tag.
      set { _loginResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleSyncResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleSyncResponse battleSyncResponse
    {
      get { return _battleSyncResponse; }
      set { _battleSyncResponse = value; }
    }

    /// <summary>
    /// Tag 4. No member here has tag 5, so data a peer sends under tag 5 raises no error;
    /// protobuf-net keeps those bytes in extensionObject instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleLoadingResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleLoadingResponse battleLoadingResponse
    {
      get { return _battleLoadingResponse; }
      set { _battleLoadingResponse = value; }
    }

    /// <summary>
    /// Tag 6 follows tag 4 here. Numbers missing between members, such as 5 and 7, are free in this
    /// class. Any member later given one of them starts decoding whatever a peer already sends
    /// under that number, so a new tag has to agree with the other side's schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleStatusResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleStatusResponse battleStatusResponse
    {
      get { return _battleStatusResponse; }
      set { _battleStatusResponse = value; }
    }

    /// <summary>
    /// Tag 8. Tag 7 has no member and is handled like tag 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"teamListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamListResponse teamListResponse
    {
      get { return _teamListResponse; }
      set { _teamListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"matchBattleInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MatchBattleInfoResponse matchBattleInfoResponse
    {
      get { return _matchBattleInfoResponse; }
      set { _matchBattleInfoResponse = value; }
    }

    /// <summary>
    /// Tag 10 gives the key (10 &lt;&lt; 3) | 2 = 82, or 0x52. That is still one byte, because
    /// every tag from 1 to 15 fits its key into a single varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battleEndResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleEndResponse battleEndResponse
    {
      get { return _battleEndResponse; }
      set { _battleEndResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"heroBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroBuyResponse heroBuyResponse
    {
      get { return _heroBuyResponse; }
      set { _heroBuyResponse = value; }
    }

    /// <summary>
    /// Tag 12 is the last tag below 16 in this class; its key (12 &lt;&lt; 3) | 2 = 98 still fits
    /// one byte. Every later tag needs at least two key bytes. Tags 13 to 26 have no member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"skinBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinBuyResponse skinBuyResponse
    {
      get { return _skinBuyResponse; }
      set { _skinBuyResponse = value; }
    }

    /// <summary>
    /// Tag 27 comes after the gap of 13 to 26. Its key (27 &lt;&lt; 3) | 2 = 218 is above 127, so
    /// the varint takes two bytes: 218 &amp; 127 = 90 with the continuation bit set gives 0xDA,
    /// then 218 &gt;&gt; 7 = 1 gives 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"onlineDurationResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OnlineDurationResponse onlineDurationResponse
    {
      get { return _onlineDurationResponse; }
      set { _onlineDurationResponse = value; }
    }

    /// <summary>
    /// Tag 28. From 27 through 44 every tag has a member, one per number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"friendListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendListResponse friendListResponse
    {
      get { return _friendListResponse; }
      set { _friendListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"friendAddListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendAddListResponse friendAddListResponse
    {
      get { return _friendAddListResponse; }
      set { _friendAddListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"friendAddSearchResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendAddSearchResponse friendAddSearchResponse
    {
      get { return _friendAddSearchResponse; }
      set { _friendAddSearchResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"friendApplyListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendApplyListResponse friendApplyListResponse
    {
      get { return _friendApplyListResponse; }
      set { _friendApplyListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"arenaSubRankListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaSubRankListResponse arenaSubRankListResponse
    {
      get { return _arenaSubRankListResponse; }
      set { _arenaSubRankListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"arenaSubRankResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaSubRankResponse arenaSubRankResponse
    {
      get { return _arenaSubRankResponse; }
      set { _arenaSubRankResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"teamByApplyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamByApplyResponse teamByApplyResponse
    {
      get { return _teamByApplyResponse; }
      set { _teamByApplyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"teamByRefuseResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamByRefuseResponse teamByRefuseResponse
    {
      get { return _teamByRefuseResponse; }
      set { _teamByRefuseResponse = value; }
    }

    /// <summary>
    /// The property and the Name argument both keep the spelling fCMSetResponse. Name only affects
    /// schema output, so the wire sees nothing but tag 36.
    /// </summary>
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"fCMSetResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FCMSetResponse fCMSetResponse
    {
      get { return _fCMSetResponse; }
      set { _fCMSetResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"teamCreateResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamCreateResponse teamCreateResponse
    {
      get { return _teamCreateResponse; }
      set { _teamCreateResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"rankListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RankListResponse rankListResponse
    {
      get { return _rankListResponse; }
      set { _rankListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"recentContactListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RecentContactListResponse recentContactListResponse
    {
      get { return _recentContactListResponse; }
      set { _recentContactListResponse = value; }
    }

    /// <summary>
    /// Tag 40. Like every message-typed member here, a present but empty MailListResponse is still
    /// written as its key plus a zero length byte. It reads back as a non-null object, which
    /// differs from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"mailListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailListResponse mailListResponse
    {
      get { return _mailListResponse; }
      set { _mailListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"mailRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailRewardResponse mailRewardResponse
    {
      get { return _mailRewardResponse; }
      set { _mailRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"mailDelResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailDelResponse mailDelResponse
    {
      get { return _mailDelResponse; }
      set { _mailDelResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"achievementRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementRewardResponse achievementRewardResponse
    {
      get { return _achievementRewardResponse; }
      set { _achievementRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"achievementListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementListResponse achievementListResponse
    {
      get { return _achievementListResponse; }
      set { _achievementListResponse = value; }
    }
  
    /// <summary>
    /// Tag 50 follows tag 44 on achievementListResponse. Tags 45 to 49 have no member, so data
    /// under them lands in extensionObject.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"chatSendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatSendResponse chatSendResponse
    {
      get { return _chatSendResponse; }
      set { _chatSendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"chatListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatListResponse chatListResponse
    {
      get { return _chatListResponse; }
      set { _chatListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"chatAsynResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatAsynResponse chatAsynResponse
    {
      get { return _chatAsynResponse; }
      set { _chatAsynResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"chatPrivateRecentListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatPrivateRecentListResponse chatPrivateRecentListResponse
    {
      get { return _chatPrivateRecentListResponse; }
      set { _chatPrivateRecentListResponse = value; }
    }
  
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"signListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SignListResponse signListResponse
    {
      get { return _signListResponse; }
      set { _signListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"signRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SignRewardResponse signRewardResponse
    {
      get { return _signRewardResponse; }
      set { _signRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"taskDailyRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskDailyRewardResponse taskDailyRewardResponse
    {
      get { return _taskDailyRewardResponse; }
      set { _taskDailyRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"taskWeeklyAcRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskWeeklyAcRewardResponse taskWeeklyAcRewardResponse
    {
      get { return _taskWeeklyAcRewardResponse; }
      set { _taskWeeklyAcRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"taskDailyListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskDailyListResponse taskDailyListResponse
    {
      get { return _taskDailyListResponse; }
      set { _taskDailyListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"noticeResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NoticeResponse noticeResponse
    {
      get { return _noticeResponse; }
      set { _noticeResponse = value; }
    }

    /// <summary>
    /// Tag 61. Tag 60, between noticeResponse at 59 and this member, has no member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"heartbeatResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeartbeatResponse heartbeatResponse
    {
      get { return _heartbeatResponse; }
      set { _heartbeatResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"chatTextCheckResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatTextCheckResponse chatTextCheckResponse
    {
      get { return _chatTextCheckResponse; }
      set { _chatTextCheckResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"exchangeCodeResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ExchangeCodeResponse exchangeCodeResponse
    {
      get { return _exchangeCodeResponse; }
      set { _exchangeCodeResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"nameSetResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NameSetResponse nameSetResponse
    {
      get { return _nameSetResponse; }
      set { _nameSetResponse = value; }
    }

    /// <summary>
    /// Tag 67 is followed by 94 on the next member, so 65, 66 and 68 to 93 have no member here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"headImageBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeadImageBuyResponse headImageBuyResponse
    {
      get { return _headImageBuyResponse; }
      set { _headImageBuyResponse = value; }
    }

    /// <summary>
    /// Tag 94 gives the key (94 &lt;&lt; 3) | 2 = 754, written as two varint bytes: 754 &amp; 127 =
    /// 114 with the continuation bit gives 0xF2, and 754 &gt;&gt; 7 = 5 gives 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"skinBuyForFriendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinBuyForFriendResponse skinBuyForFriendResponse
    {
      get { return _skinBuyForFriendResponse; }
      set { _skinBuyForFriendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"battleStartResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleStartResponse battleStartResponse
    {
      get { return _battleStartResponse; }
      set { _battleStartResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"limitActionListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LimitActionListResponse limitActionListResponse
    {
      get { return _limitActionListResponse; }
      set { _limitActionListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"actionConditionListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActionConditionListResponse actionConditionListResponse
    {
      get { return _actionConditionListResponse; }
      set { _actionConditionListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"actionConditionAwardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActionConditionAwardResponse actionConditionAwardResponse
    {
      get { return _actionConditionAwardResponse; }
      set { _actionConditionAwardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"firstRechargeRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FirstRechargeRewardResponse firstRechargeRewardResponse
    {
      get { return _firstRechargeRewardResponse; }
      set { _firstRechargeRewardResponse = value; }
    }

    /// <summary>
    /// Tag 100. From 94 through 102 the tags run without gaps.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"vipRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public VipRewardResponse vipRewardResponse
    {
      get { return _vipRewardResponse; }
      set { _vipRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"vipInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public VipInfoResponse vipInfoResponse
    {
      get { return _vipInfoResponse; }
      set { _vipInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"skinEquipResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinEquipResponse skinEquipResponse
    {
      get { return _skinEquipResponse; }
      set { _skinEquipResponse = value; }
    }

    /// <summary>
    /// Tag 104. Tag 103, between skinEquipResponse at 102 and this member, has no member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"chatBlackListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatBlackListResponse chatBlackListResponse
    {
      get { return _chatBlackListResponse; }
      set { _chatBlackListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"seasonInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SeasonInfoResponse seasonInfoResponse
    {
      get { return _seasonInfoResponse; }
      set { _seasonInfoResponse = value; }
    }

    /// <summary>
    /// Tag 110 follows 105 on seasonInfoResponse, so 106 to 109 have no member. C# permits a
    /// property named after its own type, as here; the Name argument repeats that spelling with the
    /// capital M.
    /// </summary>
    [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"MonthCardInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonthCardInfoResponse MonthCardInfoResponse
    {
      get { return _MonthCardInfoResponse; }
      set { _MonthCardInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name=@"MonthCardBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonthCardBuyResponse MonthCardBuyResponse
    {
      get { return _MonthCardBuyResponse; }
      set { _MonthCardBuyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"MonthCardBuyForFriendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonthCardBuyForFriendResponse MonthCardBuyForFriendResponse
    {
      get { return _MonthCardBuyForFriendResponse; }
      set { _MonthCardBuyForFriendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"MonthCardTakeRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonthCardTakeRewardResponse MonthCardTakeRewardResponse
    {
      get { return _MonthCardTakeRewardResponse; }
      set { _MonthCardTakeRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name=@"toolBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolBuyResponse toolBuyResponse
    {
      get { return _toolBuyResponse; }
      set { _toolBuyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name=@"decorSkinBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinBuyResponse decorSkinBuyResponse
    {
      get { return _decorSkinBuyResponse; }
      set { _decorSkinBuyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name=@"toolBuyForFriendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolBuyForFriendResponse toolBuyForFriendResponse
    {
      get { return _toolBuyForFriendResponse; }
      set { _toolBuyForFriendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name=@"decorSkinBuyForFriendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinBuyForFriendResponse decorSkinBuyForFriendResponse
    {
      get { return _decorSkinBuyForFriendResponse; }
      set { _decorSkinBuyForFriendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(118, IsRequired = false, Name=@"toolEquipResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolEquipResponse toolEquipResponse
    {
      get { return _toolEquipResponse; }
      set { _toolEquipResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name=@"toolUnEquipResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolUnEquipResponse toolUnEquipResponse
    {
      get { return _toolUnEquipResponse; }
      set { _toolUnEquipResponse = value; }
    }

    /// <summary>
    /// Tag 122. Tags 120 and 121, after toolUnEquipResponse at 119, have no member. From 122
    /// through 160 every tag has exactly one member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name=@"userListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserListResponse userListResponse
    {
      get { return _userListResponse; }
      set { _userListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name=@"sparShopBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SparShopBuyResponse sparShopBuyResponse
    {
      get { return _sparShopBuyResponse; }
      set { _sparShopBuyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name=@"sparShopGetResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SparShopGetResponse sparShopGetResponse
    {
      get { return _sparShopGetResponse; }
      set { _sparShopGetResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name=@"userInfoBaseResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBaseResponse userInfoBaseResponse
    {
      get { return _userInfoBaseResponse; }
      set { _userInfoBaseResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name=@"decorSkinEquipResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinEquipResponse decorSkinEquipResponse
    {
      get { return _decorSkinEquipResponse; }
      set { _decorSkinEquipResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name=@"userInfoBattleRecordResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBattleRecordResponse userInfoBattleRecordResponse
    {
      get { return _userInfoBattleRecordResponse; }
      set { _userInfoBattleRecordResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(128, IsRequired = false, Name=@"userInfoBattleResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBattleResponse userInfoBattleResponse
    {
      get { return _userInfoBattleResponse; }
      set { _userInfoBattleResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name=@"battleConsumToolResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleConsumToolResponse battleConsumToolResponse
    {
      get { return _battleConsumToolResponse; }
      set { _battleConsumToolResponse = value; }
    }

    /// <summary>
    /// Tag 130. The getter hands back the stored reference itself, so changes made through it show
    /// up in this Response and in any later write of it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(130, IsRequired = false, Name=@"itemNumListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemNumListResponse itemNumListResponse
    {
      get { return _itemNumListResponse; }
      set { _itemNumListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(131, IsRequired = false, Name=@"itemNumResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemNumResponse itemNumResponse
    {
      get { return _itemNumResponse; }
      set { _itemNumResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name=@"rechargeResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RechargeResponse rechargeResponse
    {
      get { return _rechargeResponse; }
      set { _rechargeResponse = value; }
    }

    /// <summary>
    /// Tag 133. This getter, like the others, never creates an object on demand, so an absent
    /// luckDrawResponse stays null however often it is read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name=@"luckDrawResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LuckDrawResponse luckDrawResponse
    {
      get { return _luckDrawResponse; }
      set { _luckDrawResponse = value; }
    }

    /// <summary>
    /// Tags 134 to 154 belong to the army members and run without gaps, one member per number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name=@"armyCreateResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyCreateResponse armyCreateResponse
    {
      get { return _armyCreateResponse; }
      set { _armyCreateResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name=@"armyJoinResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyJoinResponse armyJoinResponse
    {
      get { return _armyJoinResponse; }
      set { _armyJoinResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name=@"armySearchResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmySearchResponse armySearchResponse
    {
      get { return _armySearchResponse; }
      set { _armySearchResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(137, IsRequired = false, Name=@"armyInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfoResponse armyInfoResponse
    {
      get { return _armyInfoResponse; }
      set { _armyInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(138, IsRequired = false, Name=@"armyListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyListResponse armyListResponse
    {
      get { return _armyListResponse; }
      set { _armyListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(139, IsRequired = false, Name=@"armyUserListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyUserListResponse armyUserListResponse
    {
      get { return _armyUserListResponse; }
      set { _armyUserListResponse = value; }
    }
    /// <summary>
    /// Tag 140, continuing the unbroken army range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"armyRenameResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRenameResponse armyRenameResponse
    {
      get { return _armyRenameResponse; }
      set { _armyRenameResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name=@"armyDevoteInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDevoteInfoResponse armyDevoteInfoResponse
    {
      get { return _armyDevoteInfoResponse; }
      set { _armyDevoteInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(142, IsRequired = false, Name=@"armyChatInfoListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyChatInfoListResponse armyChatInfoListResponse
    {
      get { return _armyChatInfoListResponse; }
      set { _armyChatInfoListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(143, IsRequired = false, Name=@"armyRankListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRankListResponse armyRankListResponse
    {
      get { return _armyRankListResponse; }
      set { _armyRankListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(144, IsRequired = false, Name=@"armyRedSendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedSendResponse armyRedSendResponse
    {
      get { return _armyRedSendResponse; }
      set { _armyRedSendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(145, IsRequired = false, Name=@"armyDevoteSendResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDevoteSendResponse armyDevoteSendResponse
    {
      get { return _armyDevoteSendResponse; }
      set { _armyDevoteSendResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(146, IsRequired = false, Name=@"armyDevoteRewardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDevoteRewardResponse armyDevoteRewardResponse
    {
      get { return _armyDevoteRewardResponse; }
      set { _armyDevoteRewardResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(147, IsRequired = false, Name=@"armyRedGetResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedGetResponse armyRedGetResponse
    {
      get { return _armyRedGetResponse; }
      set { _armyRedGetResponse = value; }
    }

        [global::ProtoBuf.ProtoMember(148, IsRequired = false, Name=@"armyRedInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedInfoResponse armyRedInfoResponse
    {
      // Returns null when tag 148 was absent, so member access through this property on a reply
      // that lacks it throws a NullReferenceException. Check for null before use.
      get { return _armyRedInfoResponse; }
      set { _armyRedInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(149, IsRequired = false, Name=@"armyShopListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyShopListResponse armyShopListResponse
    {
      get { return _armyShopListResponse; }
      set { _armyShopListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"armyShopBuyResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyShopBuyResponse armyShopBuyResponse
    {
      get { return _armyShopBuyResponse; }
      set { _armyShopBuyResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(151, IsRequired = false, Name=@"armyShopRefreshResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyShopRefreshResponse armyShopRefreshResponse
    {
      get { return _armyShopRefreshResponse; }
      set { _armyShopRefreshResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name=@"armyUserOnlineListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyUserOnlineListResponse armyUserOnlineListResponse
    {
      get { return _armyUserOnlineListResponse; }
      set { _armyUserOnlineListResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name=@"armyRequestHelpResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRequestHelpResponse armyRequestHelpResponse
    {
      get { return _armyRequestHelpResponse; }
      set { _armyRequestHelpResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(154, IsRequired = false, Name=@"armyRequestInfoResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRequestInfoResponse armyRequestInfoResponse
    {
      get { return _armyRequestInfoResponse; }
      set { _armyRequestInfoResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(155, IsRequired = false, Name=@"clientJsonGetWeAwardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ClientJsonGetWeAwardResponse clientJsonGetWeAwardResponse
    {
      get { return _clientJsonGetWeAwardResponse; }
      set { _clientJsonGetWeAwardResponse = value; }
    }
    /// <summary>
    /// Tag 156. The Name argument, the property and its type share the capitalized spelling, unlike
    /// the lower-case member names around it; the wire still sees only the number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name=@"WeAwardReceiveResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WeAwardReceiveResponse WeAwardReceiveResponse
    {
      get { return _WeAwardReceiveResponse; }
      set { _WeAwardReceiveResponse = value; }
    }

    /// <summary>
    /// Tag 157. Like the others, it is written only when non-null, because DefaultValue(null) and a
    /// null reference both mean there is nothing to emit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(157, IsRequired = false, Name=@"markSetResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarkSetResponse markSetResponse
    {
      get { return _markSetResponse; }
      set { _markSetResponse = value; }
    }

    [global::ProtoBuf.ProtoMember(158, IsRequired = false, Name=@"achievementLevelAwardResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementLevelAwardResponse achievementLevelAwardResponse
    {
      get { return _achievementLevelAwardResponse; }
      set { _achievementLevelAwardResponse = value; }
    }
  
        [global::ProtoBuf.ProtoMember(159, IsRequired = false, Name=@"achievementLevelListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementLevelListResponse achievementLevelListResponse
    {
      // Returns the achievementLevelListResponse stored by the setter or by a read of tag 159, or
      // null when neither has happened.
      get { return _achievementLevelListResponse; }
      set { _achievementLevelListResponse = value; }
    }

    /// <summary>
    /// Tag 160 is the highest in this class. Its key (160 &lt;&lt; 3) | 2 = 1282 encodes as two
    /// varint bytes: 1282 &amp; 127 = 2 plus the continuation bit gives 0x82, and 1282 &gt;&gt; 7 =
    /// 10 gives 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name=@"battleFrameListResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleFrameListResponse battleFrameListResponse
    {
      get { return _battleFrameListResponse; }
      set { _battleFrameListResponse = value; }
    }

    /// <summary>
    /// Implements IExtensible explicitly, so it is reachable only through the interface.
    /// protobuf-net calls it with createIfMissing true when it meets a tag that has no member, to
    /// store those bytes. When writing, it asks without creating, so an instance that never held
    /// unknown data gains no extension store.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      // Passes the field by reference so that the library helper can create the store and assign
      // it into extensionObject on first need. Later calls return that same object, so unknown
      // data from every read into this instance collects in one place.
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      
  }
}
