/*
 * Holds one request envelope that protobuf-net turns into and out of bytes. Each member is an
 * optional, nullable reference to its own sub-message type, bound to a fixed protobuf field
 * number. Serializing writes every non-null member as a length-delimited nested message under its
 * number, and skips the null ones. Decoding reads each key, sends known numbers to the matching
 * setter and leaves the rest null. Numbers that match no member go to the extension object through
 * the IExtensible hook, so re-encoding a decoded message carries them along. Nothing here ties
 * members to one another or limits how many are set at once.
 */
namespace protocol
{
  /// <summary>
  /// The contract Name is a schema-level label and is not written into the binary form. On the wire
  /// a member is identified only by the number in its ProtoMember attribute plus the wire type.
  /// Serializable separately opts the class into .NET runtime serialization of its private fields.
  /// That path is independent of the protobuf encoding.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Request")]
  [global::System.Serializable]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 is the lowest number in the message. Nested messages use wire type 2, so the key
    /// written before this member is (1 &lt;&lt; 3) | 2 = 0x0A, a single byte. Any number from 1 to
    /// 15 fits in one key byte this way. IsRequired = false means a message that lacks field 1
    /// still decodes and leaves this property null. DefaultValue(null) matches the field's starting
    /// value, so it skips nothing beyond the null case.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"loginRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LoginRequest loginRequest
    {
      // Returns the stored reference itself, not a copy. Changes made through the returned object
      // show up in this envelope and in anything it serializes afterwards.
      get {return _loginRequest;}
      // Accepts any value, null included, with no check. Assigning null is how a caller drops this
      // sub-message from the next encoding, because null members are not written.
      set {_loginRequest = value;}
    }
    /// <summary>
    /// There is no initializer, so this starts null. A new Request with nothing assigned and no
    /// extension data encodes to zero bytes.
    /// </summary>
    private LoginRequest _loginRequest;

    /// <summary>
    /// Field 2 gets the key (2 &lt;&lt; 3) | 2 = 18, or 0x12. The number is what the decoding side
    /// matches on. Renumbering this member would make bytes from the other side land in a different
    /// member, or in the extension object if nothing else claims them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleSyncRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleSyncRequest battleSyncRequest
    {
      // After decoding a message that did not carry field 2, this returns null. Callers need to
      // check before dereferencing the result.
      get {return _battleSyncRequest;}
      set {_battleSyncRequest = value;}
    }
    private BattleSyncRequest _battleSyncRequest;

    /// <summary>
    /// Renaming the C# property or the Name string leaves the binary format unchanged, because only
    /// the number 3 and the nested-message wire type are encoded. Changing the property's type
    /// changes how the payload under 3 is interpreted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleLoginRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleLoginRequest battleLoginRequest
    {
      get {return _battleLoginRequest;}
      set {_battleLoginRequest = value;}
    }
    private BattleLoginRequest _battleLoginRequest;

    /// <summary>
    /// Numbering jumps from 3 to 5, and no member here is bound to 4. If input carries field 4,
    /// protobuf-net matches it to no property and stores it in the extension object instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleLoadingRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleLoadingRequest battleLoadingRequest
    {
      get {return _battleLoadingRequest;}
      set {_battleLoadingRequest = value;}
    }
    private BattleLoadingRequest _battleLoadingRequest;

    /// <summary>
    /// Protobuf decoders accept fields in any order. The declaration order in this class therefore
    /// does not constrain incoming bytes, but the numbers do.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamCreateRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamCreateRequest teamCreateRequest
    {
      get {return _teamCreateRequest;}
      // A non-null sub-message with none of its own fields set is still written. It appears as its
      // key followed by a zero length byte, for example 0x32 0x00 for field 6. It then decodes as
      // a non-null empty object, not as null.
      set {_teamCreateRequest = value;}
    }
    private TeamCreateRequest _teamCreateRequest;

    /// <summary>
    /// Field 7 has the key (7 &lt;&lt; 3) | 2 = 58, or 0x3A, still a single key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battleEndRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleEndRequest battleEndRequest
    {
      get {return _battleEndRequest;}
      set {_battleEndRequest = value;}
    }
    private BattleEndRequest _battleEndRequest;

    /// <summary>
    /// Each nested payload is written as its key, then a varint byte count, then the sub-message
    /// bytes. A 10-byte sub-message under field 8 therefore takes 1 + 1 + 10 = 12 bytes: key 0x42,
    /// length 0x0A, then the payload.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"heroBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroBuyRequest heroBuyRequest
    {
      get {return _heroBuyRequest;}
      set {_heroBuyRequest = value;}
    }
    private HeroBuyRequest _heroBuyRequest;

    /// <summary>
    /// Field 9 is the last member in this class whose key fits in one byte. The next declared
    /// number is 23.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"skinBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinBuyRequest skinBuyRequest
    {
      get {return _skinBuyRequest;}
      set {_skinBuyRequest = value;}
    }
    private SkinBuyRequest _skinBuyRequest;

    /// <summary>
    /// Numbers 10 through 22 are bound to no member. Field 23 gets the key (23 &lt;&lt; 3) | 2 =
    /// 186, which needs two varint bytes: 0xBA 0x01. 186 is 58 in the low seven bits, which with
    /// the continuation bit set gives 0xBA, then 186 &gt;&gt; 7 = 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"friendAddSearchRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendAddSearchRequest friendAddSearchRequest
    {
      get {return _friendAddSearchRequest;}
      set {_friendAddSearchRequest = value;}
    }
    private FriendAddSearchRequest _friendAddSearchRequest;

    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"friendApplyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendApplyRequest friendApplyRequest
    {
      // Like every member, this getter and the setter below do no work besides reading or writing
      // the backing field. Serialization sees exactly what was last assigned.
      get {return _friendApplyRequest;}
      set {_friendApplyRequest = value;}
    }
    private FriendApplyRequest _friendApplyRequest;

    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"friendReplyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendReplyRequest friendReplyRequest
    {
      // If the input repeats field 25, protobuf merges the second payload into the sub-message
      // already read rather than replacing it. Scalar fields in the later copy win, and repeated
      // fields are appended.
      get {return _friendReplyRequest;}
      set {_friendReplyRequest = value;}
    }
    private FriendReplyRequest _friendReplyRequest;

    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"friendDeleteRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendDeleteRequest friendDeleteRequest
    {
      get {return _friendDeleteRequest;}
      set {_friendDeleteRequest = value;}
    }
    private FriendDeleteRequest _friendDeleteRequest;

    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"arenaSubRankListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaSubRankListRequest arenaSubRankListRequest
    {
      get {return _arenaSubRankListRequest;}
      set {_arenaSubRankListRequest = value;}
    }
    private ArenaSubRankListRequest _arenaSubRankListRequest;

    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"arenaSubRankRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaSubRankRequest arenaSubRankRequest
    {
      get {return _arenaSubRankRequest;}
      // The setter stores the caller's object. If the same instance is assigned to two Request
      // objects, both serialize whatever state it has at the moment each is written.
      set {_arenaSubRankRequest = value;}
    }
    private ArenaSubRankRequest _arenaSubRankRequest;

    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"teamJoinRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamJoinRequest teamJoinRequest
    {
      get {return _teamJoinRequest;}
      // Nothing clears other members when this one is set. A Request can carry team, battle and
      // friend sub-messages together, and each non-null one is encoded under its own number.
      set {_teamJoinRequest = value;}
    }
    private TeamJoinRequest _teamJoinRequest;

    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"teamApplyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamApplyRequest teamApplyRequest
    {
      get {return _teamApplyRequest;}
      set {_teamApplyRequest = value;}
    }
    private TeamApplyRequest _teamApplyRequest;

    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"teamRefuseRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRefuseRequest teamRefuseRequest
    {
      get {return _teamRefuseRequest;}
      set {_teamRefuseRequest = value;}
    }
    private TeamRefuseRequest _teamRefuseRequest;

    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"nameSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NameSetRequest nameSetRequest
    {
      get {return _nameSetRequest;}
      set {_nameSetRequest = value;}
    }
    private NameSetRequest _nameSetRequest;

    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"fCMSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FCMSetRequest fCMSetRequest
    {
      get {return _fCMSetRequest;}
      set {_fCMSetRequest = value;}
    }
    private FCMSetRequest _fCMSetRequest;

    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"rankListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RankListRequest rankListRequest
    {
      get {return _rankListRequest;}
      // A getter returning null can mean the field was absent from the input or that the caller
      // never assigned it. This class keeps no separate flag to tell the two apart.
      set {_rankListRequest = value;}
    }
    private RankListRequest _rankListRequest;

    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"battleFinishRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleFinishRequest battleFinishRequest
    {
      get {return _battleFinishRequest;}
      set {_battleFinishRequest = value;}
    }
    private BattleFinishRequest _battleFinishRequest;

    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"mailReadRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailReadRequest mailReadRequest
    {
      get {return _mailReadRequest;}
      set {_mailReadRequest = value;}
    }
    private MailReadRequest _mailReadRequest;

    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"mailRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailRewardRequest mailRewardRequest
    {
      get {return _mailRewardRequest;}
      set {_mailRewardRequest = value;}
    }
    private MailRewardRequest _mailRewardRequest;

    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"mailDelRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailDelRequest mailDelRequest
    {
      get {return _mailDelRequest;}
      set {_mailDelRequest = value;}
    }
    private MailDelRequest _mailDelRequest;

    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"battleStartRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleStartRequest battleStartRequest
    {
      get {return _battleStartRequest;}
      set {_battleStartRequest = value;}
    }
    private BattleStartRequest _battleStartRequest;

    /// <summary>
    /// Field 40 is followed by field 46 on the next member. Numbers 41 to 45 are unbound here, and
    /// data under them is kept only in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"achievementRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementRewardRequest achievementRewardRequest
    {
      get {return _achievementRewardRequest;}
      set {_achievementRewardRequest = value;}
    }
    private AchievementRewardRequest _achievementRewardRequest;

    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"chatSendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatSendRequest chatSendRequest
    {
      get {return _chatSendRequest;}
      set {_chatSendRequest = value;}
    }
    private ChatSendRequest _chatSendRequest;

    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"chatListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatListRequest chatListRequest
    {
      get {return _chatListRequest;}
      set {_chatListRequest = value;}
    }
    private ChatListRequest _chatListRequest;

    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"taskDailyRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskDailyRewardRequest taskDailyRewardRequest
    {
      // protobuf-net builds the member map from these attributes, not from the property names. Two
      // members here sharing a number would make that map ambiguous, so each number appears once
      // in this class.
      get {return _taskDailyRewardRequest;}
      set {_taskDailyRewardRequest = value;}
    }
    private TaskDailyRewardRequest _taskDailyRewardRequest;

    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"taskWeeklyAcRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskWeeklyAcRewardRequest taskWeeklyAcRewardRequest
    {
      get {return _taskWeeklyAcRewardRequest;}
      set {_taskWeeklyAcRewardRequest = value;}
    }
    private TaskWeeklyAcRewardRequest _taskWeeklyAcRewardRequest;

    /// <summary>
    /// Number 50 is skipped between field 49 above and field 51 here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"clientErrorRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ClientErrorRequest clientErrorRequest
    {
      get {return _clientErrorRequest;}
      set {_clientErrorRequest = value;}
    }
    private ClientErrorRequest _clientErrorRequest;

    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"headImageChangeRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeadImageChangeRequest headImageChangeRequest
    {
      get {return _headImageChangeRequest;}
      set {_headImageChangeRequest = value;}
    }
    private HeadImageChangeRequest _headImageChangeRequest;

    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"skinEquipRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinEquipRequest skinEquipRequest
    {
      get {return _skinEquipRequest;}
      set {_skinEquipRequest = value;}
    }
    private SkinEquipRequest _skinEquipRequest;

    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"chatTextCheckRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatTextCheckRequest chatTextCheckRequest
    {
      get {return _chatTextCheckRequest;}
      set {_chatTextCheckRequest = value;}
    }
    private ChatTextCheckRequest _chatTextCheckRequest;

    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"exchangeCodeRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ExchangeCodeRequest exchangeCodeRequest
    {
      get {return _exchangeCodeRequest;}
      set {_exchangeCodeRequest = value;}
    }
    private ExchangeCodeRequest _exchangeCodeRequest;

    /// <summary>
    /// Numbers 56 and 57 are unbound. This member takes 58, whose key (58 &lt;&lt; 3) | 2 = 466
    /// encodes as 0xD2 0x03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"headImageBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeadImageBuyRequest headImageBuyRequest
    {
      get {return _headImageBuyRequest;}
      set {_headImageBuyRequest = value;}
    }
    private HeadImageBuyRequest _headImageBuyRequest;

    /// <summary>
    /// Numbers 59 to 63 are unbound. Field 64 gets the key 514, which is 2 in the low seven bits
    /// and 4 above them, so 0x82 0x04.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"headBoxChangeRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeadBoxChangeRequest headBoxChangeRequest
    {
      get {return _headBoxChangeRequest;}
      set {_headBoxChangeRequest = value;}
    }
    private HeadBoxChangeRequest _headBoxChangeRequest;

    /// <summary>
    /// The numbering jumps from 64 to 81, leaving 65 through 80 unbound in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"skinBuyForFriendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SkinBuyForFriendRequest skinBuyForFriendRequest
    {
      get {return _skinBuyForFriendRequest;}
      set {_skinBuyForFriendRequest = value;}
    }
    private SkinBuyForFriendRequest _skinBuyForFriendRequest;

    /// <summary>
    /// Numbers 82 and 83 are unbound. This member and the next take 84 and 85.
    /// </summary>
    [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name=@"actionConditionListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActionConditionListRequest actionConditionListRequest
    {
      get {return _actionConditionListRequest;}
      set {_actionConditionListRequest = value;}
    }
    private ActionConditionListRequest _actionConditionListRequest;

    [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name=@"actionConditionAwardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActionConditionAwardRequest actionConditionAwardRequest
    {
      get {return _actionConditionAwardRequest;}
      set {_actionConditionAwardRequest = value;}
    }
    private ActionConditionAwardRequest _actionConditionAwardRequest;

    [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name=@"firstRechargeRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FirstRechargeRewardRequest firstRechargeRewardRequest
    {
      get {return _firstRechargeRewardRequest;}
      set {_firstRechargeRewardRequest = value;}
    }
    private FirstRechargeRewardRequest _firstRechargeRewardRequest;

    [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name=@"vipRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public VipRewardRequest vipRewardRequest
    {
      get {return _vipRewardRequest;}
      set {_vipRewardRequest = value;}
    }
    private VipRewardRequest _vipRewardRequest;

    [global::ProtoBuf.ProtoMember(88, IsRequired = false, Name=@"chatReportRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatReportRequest chatReportRequest
    {
      get {return _chatReportRequest;}
      set {_chatReportRequest = value;}
    }
    private ChatReportRequest _chatReportRequest;

    /// <summary>
    /// Number 89 is unbound, between field 88 above and field 90 here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"chatBlackListAddRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatBlackListAddRequest chatBlackListAddRequest
    {
      get {return _chatBlackListAddRequest;}
      set {_chatBlackListAddRequest = value;}
    }
    private ChatBlackListAddRequest _chatBlackListAddRequest;

    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"chatBlackListRemoveRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatBlackListRemoveRequest chatBlackListRemoveRequest
    {
      get {return _chatBlackListRemoveRequest;}
      set {_chatBlackListRemoveRequest = value;}
    }
    private ChatBlackListRemoveRequest _chatBlackListRemoveRequest;

    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"vipShowLevelSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public VipShowLevelSetRequest vipShowLevelSetRequest
    {
      get {return _vipShowLevelSetRequest;}
      set {_vipShowLevelSetRequest = value;}
    }
    private VipShowLevelSetRequest _vipShowLevelSetRequest;

    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"chatBoxIdSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatBoxIdSetRequest chatBoxIdSetRequest
    {
      get {return _chatBoxIdSetRequest;}
      set {_chatBoxIdSetRequest = value;}
    }
    private ChatBoxIdSetRequest _chatBoxIdSetRequest;

    /// <summary>
    /// Numbers 94 to 96 are unbound. This member takes 97.
    /// </summary>
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"monthCardBuyForFriendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonthCardBuyForFriendRequest monthCardBuyForFriendRequest
    {
      get {return _monthCardBuyForFriendRequest;}
      set {_monthCardBuyForFriendRequest = value;}
    }
    private MonthCardBuyForFriendRequest _monthCardBuyForFriendRequest;

    /// <summary>
    /// Numbers 98 to 100 are unbound. Field 101 gets the key 810, which is 42 in the low seven bits
    /// with the continuation bit set, giving 0xAA, then 810 &gt;&gt; 7 = 6, so 0xAA 0x06.
    /// </summary>
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"teamRobotAddRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRobotAddRequest teamRobotAddRequest
    {
      get {return _teamRobotAddRequest;}
      set {_teamRobotAddRequest = value;}
    }
    private TeamRobotAddRequest _teamRobotAddRequest;

    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"teamRobotRemoveRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRobotRemoveRequest teamRobotRemoveRequest
    {
      get {return _teamRobotRemoveRequest;}
      set {_teamRobotRemoveRequest = value;}
    }
    private TeamRobotRemoveRequest _teamRobotRemoveRequest;

    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"teamPosChangeRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamPosChangeRequest teamPosChangeRequest
    {
      get {return _teamPosChangeRequest;}
      set {_teamPosChangeRequest = value;}
    }
    private TeamPosChangeRequest _teamPosChangeRequest;

    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"toolBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolBuyRequest toolBuyRequest
    {
      get {return _toolBuyRequest;}
      set {_toolBuyRequest = value;}
    }
    private ToolBuyRequest _toolBuyRequest;

    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"decorSkinBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinBuyRequest decorSkinBuyRequest
    {
      get {return _decorSkinBuyRequest;}
      set {_decorSkinBuyRequest = value;}
    }
    private DecorSkinBuyRequest _decorSkinBuyRequest;

    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"toolBuyForFriendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolBuyForFriendRequest toolBuyForFriendRequest
    {
      get {return _toolBuyForFriendRequest;}
      set {_toolBuyForFriendRequest = value;}
    }
    private ToolBuyForFriendRequest _toolBuyForFriendRequest;

    [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name=@"decorSkinBuyForFriendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinBuyForFriendRequest decorSkinBuyForFriendRequest
    {
      get {return _decorSkinBuyForFriendRequest;}
      set {_decorSkinBuyForFriendRequest = value;}
    }
    private DecorSkinBuyForFriendRequest _decorSkinBuyForFriendRequest;

    [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name=@"decorSkinEquipRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DecorSkinEquipRequest decorSkinEquipRequest
    {
      get {return _decorSkinEquipRequest;}
      set {_decorSkinEquipRequest = value;}
    }
    private DecorSkinEquipRequest _decorSkinEquipRequest;

    [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name=@"toolEquipRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolEquipRequest toolEquipRequest
    {
      get {return _toolEquipRequest;}
      set {_toolEquipRequest = value;}
    }
    private ToolEquipRequest _toolEquipRequest;

    [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"toolUnEquipRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ToolUnEquipRequest toolUnEquipRequest
    {
      get {return _toolUnEquipRequest;}
      set {_toolUnEquipRequest = value;}
    }
    private ToolUnEquipRequest _toolUnEquipRequest;

    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name=@"battleOptionChangeRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleOptionChangeRequest battleOptionChangeRequest
    {
      get {return _battleOptionChangeRequest;}
      set {_battleOptionChangeRequest = value;}
    }
    private BattleOptionChangeRequest _battleOptionChangeRequest;

    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"heroEquipRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroEquipRequest heroEquipRequest
    {
      get {return _heroEquipRequest;}
      set {_heroEquipRequest = value;}
    }
    private HeroEquipRequest _heroEquipRequest;

    /// <summary>
    /// A sub-message's own contents are encoded by its type's contract, not by this class. Here
    /// only the length prefix is produced, and the nested bytes are passed through it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"userListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserListRequest userListRequest
    {
      get {return _userListRequest;}
      set {_userListRequest = value;}
    }
    private UserListRequest _userListRequest;

    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name=@"sparShopBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SparShopBuyRequest sparShopBuyRequest
    {
      get {return _sparShopBuyRequest;}
      set {_sparShopBuyRequest = value;}
    }
    private SparShopBuyRequest _sparShopBuyRequest;

    [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name=@"userInfoBaseRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBaseRequest userInfoBaseRequest
    {
      get {return _userInfoBaseRequest;}
      set {_userInfoBaseRequest = value;}
    }
    private UserInfoBaseRequest _userInfoBaseRequest;

    [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name=@"userInfoBattleRecordRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBattleRecordRequest userInfoBattleRecordRequest
    {
      get {return _userInfoBattleRecordRequest;}
      set {_userInfoBattleRecordRequest = value;}
    }
    private UserInfoBattleRecordRequest _userInfoBattleRecordRequest;

    [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name=@"userInfoBattleRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfoBattleRequest userInfoBattleRequest
    {
      get {return _userInfoBattleRequest;}
      set {_userInfoBattleRequest = value;}
    }
    private UserInfoBattleRequest _userInfoBattleRequest;

    [global::ProtoBuf.ProtoMember(118, IsRequired = false, Name=@"battleConsumToolRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleConsumToolRequest battleConsumToolRequest
    {
      get {return _battleConsumToolRequest;}
      set {_battleConsumToolRequest = value;}
    }
    private BattleConsumToolRequest _battleConsumToolRequest;

    /// <summary>
    /// This member and the next sit at adjacent numbers 119 and 120 but are independent. Setting
    /// one does not touch the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name=@"itemNumListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemNumListRequest itemNumListRequest
    {
      get {return _itemNumListRequest;}
      set {_itemNumListRequest = value;}
    }
    private ItemNumListRequest _itemNumListRequest;

    [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name=@"itemNumRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemNumRequest itemNumRequest
    {
      get {return _itemNumRequest;}
      set {_itemNumRequest = value;}
    }
    private ItemNumRequest _itemNumRequest;

    [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name=@"seasonInfoRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SeasonInfoRequest seasonInfoRequest
    {
      get {return _seasonInfoRequest;}
      set {_seasonInfoRequest = value;}
    }
    private SeasonInfoRequest _seasonInfoRequest;

    [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name=@"luckDrawRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LuckDrawRequest luckDrawRequest
    {
      get {return _luckDrawRequest;}
      set {_luckDrawRequest = value;}
    }
    private LuckDrawRequest _luckDrawRequest;

    [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name=@"armyCreateRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyCreateRequest armyCreateRequest
    {
      get {return _armyCreateRequest;}
      set {_armyCreateRequest = value;}
    }
    private ArmyCreateRequest _armyCreateRequest;

    [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name=@"armyJoinRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyJoinRequest armyJoinRequest
    {
      get {return _armyJoinRequest;}
      set {_armyJoinRequest = value;}
    }
    private ArmyJoinRequest _armyJoinRequest;

    [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name=@"armyKickRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyKickRequest armyKickRequest
    {
      get {return _armyKickRequest;}
      set {_armyKickRequest = value;}
    }
    private ArmyKickRequest _armyKickRequest;

    [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name=@"armySearchRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmySearchRequest armySearchRequest
    {
      get {return _armySearchRequest;}
      set {_armySearchRequest = value;}
    }
    private ArmySearchRequest _armySearchRequest;

    [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name=@"armyListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyListRequest armyListRequest
    {
      get {return _armyListRequest;}
      set {_armyListRequest = value;}
    }
    private ArmyListRequest _armyListRequest;

    /// <summary>
    /// Number 128 is unbound. Field 129 gets the key 1034, encoded as 0x8A 0x08 because 1034 - 1024
    /// = 10 and 1034 &gt;&gt; 7 = 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name=@"armyRenameRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRenameRequest armyRenameRequest
    {
      get {return _armyRenameRequest;}
      set {_armyRenameRequest = value;}
    }
    private ArmyRenameRequest _armyRenameRequest;

    [global::ProtoBuf.ProtoMember(130, IsRequired = false, Name=@"armyRankIdSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRankIdSetRequest armyRankIdSetRequest
    {
      get {return _armyRankIdSetRequest;}
      set {_armyRankIdSetRequest = value;}
    }
    private ArmyRankIdSetRequest _armyRankIdSetRequest;

    [global::ProtoBuf.ProtoMember(131, IsRequired = false, Name=@"armyCommanderSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyCommanderSetRequest armyCommanderSetRequest
    {
      get {return _armyCommanderSetRequest;}
      set {_armyCommanderSetRequest = value;}
    }
    private ArmyCommanderSetRequest _armyCommanderSetRequest;

    [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name=@"armyTransferRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyTransferRequest armyTransferRequest
    {
      get {return _armyTransferRequest;}
      set {_armyTransferRequest = value;}
    }
    private ArmyTransferRequest _armyTransferRequest;

    [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name=@"armyNoticeSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyNoticeSetRequest armyNoticeSetRequest
    {
      get {return _armyNoticeSetRequest;}
      set {_armyNoticeSetRequest = value;}
    }
    private ArmyNoticeSetRequest _armyNoticeSetRequest;

    [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name=@"armyChatInfoListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyChatInfoListRequest armyChatInfoListRequest
    {
      get {return _armyChatInfoListRequest;}
      set {_armyChatInfoListRequest = value;}
    }
    private ArmyChatInfoListRequest _armyChatInfoListRequest;

    [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name=@"armyRankListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRankListRequest armyRankListRequest
    {
      get {return _armyRankListRequest;}
      set {_armyRankListRequest = value;}
    }
    private ArmyRankListRequest _armyRankListRequest;

    [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name=@"armyRedSendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedSendRequest armyRedSendRequest
    {
      get {return _armyRedSendRequest;}
      set {_armyRedSendRequest = value;}
    }
    private ArmyRedSendRequest _armyRedSendRequest;

    [global::ProtoBuf.ProtoMember(137, IsRequired = false, Name=@"armyDevoteSendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDevoteSendRequest armyDevoteSendRequest
    {
      get {return _armyDevoteSendRequest;}
      set {_armyDevoteSendRequest = value;}
    }
    private ArmyDevoteSendRequest _armyDevoteSendRequest;

    [global::ProtoBuf.ProtoMember(138, IsRequired = false, Name=@"armyDevoteRewardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDevoteRewardRequest armyDevoteRewardRequest
    {
      get {return _armyDevoteRewardRequest;}
      set {_armyDevoteRewardRequest = value;}
    }
    private ArmyDevoteRewardRequest _armyDevoteRewardRequest;

    [global::ProtoBuf.ProtoMember(139, IsRequired = false, Name=@"armyRedGetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedGetRequest armyRedGetRequest
    {
      get {return _armyRedGetRequest;}
      set {_armyRedGetRequest = value;}
    }
    private ArmyRedGetRequest _armyRedGetRequest;

    [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"armyRedInfoRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRedInfoRequest armyRedInfoRequest
    {
      get {return _armyRedInfoRequest;}
      set {_armyRedInfoRequest = value;}
    }
    private ArmyRedInfoRequest _armyRedInfoRequest;

    [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name=@"armyShopBuyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyShopBuyRequest armyShopBuyRequest
    {
      get {return _armyShopBuyRequest;}
      set {_armyShopBuyRequest = value;}
    }
    private ArmyShopBuyRequest _armyShopBuyRequest;

    [global::ProtoBuf.ProtoMember(142, IsRequired = false, Name=@"armySetIconTextRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmySetIconTextRequest armySetIconTextRequest
    {
      get {return _armySetIconTextRequest;}
      set {_armySetIconTextRequest = value;}
    }
    private ArmySetIconTextRequest _armySetIconTextRequest;

    [global::ProtoBuf.ProtoMember(143, IsRequired = false, Name=@"armyRequestRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRequestRequest armyRequestRequest
    {
      get {return _armyRequestRequest;}
      set {_armyRequestRequest = value;}
    }
    private ArmyRequestRequest _armyRequestRequest;

    /// <summary>
    /// Numbers 143, 144 and 145 are consecutive and all belong to independent members. Any
    /// combination of them can be non-null in one envelope.
    /// </summary>
    [global::ProtoBuf.ProtoMember(144, IsRequired = false, Name=@"armyRequestHelpRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRequestHelpRequest armyRequestHelpRequest
    {
      get {return _armyRequestHelpRequest;}
      set {_armyRequestHelpRequest = value;}
    }
    private ArmyRequestHelpRequest _armyRequestHelpRequest;

    [global::ProtoBuf.ProtoMember(145, IsRequired = false, Name=@"armyRequestInfoRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyRequestInfoRequest armyRequestInfoRequest
    {
      get {return _armyRequestInfoRequest;}
      set {_armyRequestInfoRequest = value;}
    }
    private ArmyRequestInfoRequest _armyRequestInfoRequest;

    [global::ProtoBuf.ProtoMember(146, IsRequired = false, Name=@"battleDelayRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleDelayRequest battleDelayRequest
    {
      get {return _battleDelayRequest;}
      set {_battleDelayRequest = value;}
    }
    private BattleDelayRequest _battleDelayRequest;

    [global::ProtoBuf.ProtoMember(147, IsRequired = false, Name=@"dNDSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DNDSetRequest dNDSetRequest
    {
      get {return _dNDSetRequest;}
      set {_dNDSetRequest = value;}
    }
    private DNDSetRequest _dNDSetRequest;

    [global::ProtoBuf.ProtoMember(148, IsRequired = false, Name=@"weAwardReceiveRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WeAwardReceiveRequest weAwardReceiveRequest
    {
      get {return _weAwardReceiveRequest;}
      set {_weAwardReceiveRequest = value;}
    }
    private WeAwardReceiveRequest _weAwardReceiveRequest;

    [global::ProtoBuf.ProtoMember(149, IsRequired = false, Name=@"markSetRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarkSetRequest markSetRequest
    {
      get {return _markSetRequest;}
      set {_markSetRequest = value;}
    }
    private MarkSetRequest _markSetRequest;

    /// <summary>
    /// Even with the largest numbers here, each key stays two bytes. A wire-type-2 key stays under
    /// 16384 up to field 2047.
    /// </summary>
    [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"achievementLevelAwardRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementLevelAwardRequest achievementLevelAwardRequest
    {
      get {return _achievementLevelAwardRequest;}
      set {_achievementLevelAwardRequest = value;}
    }
    private AchievementLevelAwardRequest _achievementLevelAwardRequest;

    [global::ProtoBuf.ProtoMember(151, IsRequired = false, Name=@"achievementLevelListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AchievementLevelListRequest achievementLevelListRequest
    {
      get {return _achievementLevelListRequest;}
      set {_achievementLevelListRequest = value;}
    }
    private AchievementLevelListRequest _achievementLevelListRequest;

    [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name=@"battleReLoginRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleReLoginRequest battleReLoginRequest
    {
      get {return _battleReLoginRequest;}
      set {_battleReLoginRequest = value;}
    }
    private BattleReLoginRequest _battleReLoginRequest;

    /// <summary>
    /// Field 153 is the highest number in the class. Its key is (153 &lt;&lt; 3) | 2 = 1226, which
    /// encodes as 0xCA 0x09. A member added later needs a number no other member here uses. A
    /// number the other side already sends would route that data into the new member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name=@"battleFrameListRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleFrameListRequest battleFrameListRequest
    {
      get {return _battleFrameListRequest;}
      set {_battleFrameListRequest = value;}
    }
    private BattleFrameListRequest _battleFrameListRequest;
    /// <summary>
    /// Starts null and holds whatever protobuf-net reads under numbers that match no member above.
    /// Once filled, its contents are written back out when the Request is serialized again. It is
    /// reachable only through the explicit interface method below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can be called only through an
    /// IExtensible reference, not on Request directly. Extensible.GetExtensionObject works on the
    /// field by ref. With createIfMissing true and the field still null, it allocates an extension
    /// object and stores it in extensionObject, so later calls share it. With false, it returns the
    /// current value, which stays null until unknown data has been read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
