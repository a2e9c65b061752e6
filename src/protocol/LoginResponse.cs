/*
 * Returns the account state sent back after login: new-user and test-user flags, uid, current
 * hero, a now value, nested user, arena, first-recharge and month-card messages, and lists of
 * skins, heroes, notices, items, blacklisted friends, decor skins, tool grid slots and marks.
 * Scalar and nested members have setters, while every list is a readonly getter that decoding
 * fills in place. Tags 7 to 9 and 12 are not declared, so data under them goes to the extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace protocol
{
  [ProtoContract(Name="LoginResponse")]
  [Serializable]
  public class LoginResponse : IExtensible
  {
    /// <summary>
    /// Starts empty to match DefaultValue(""), so an absent uid decodes to an empty string.
    /// </summary>
    private string _uid = string.Empty;
    /// <summary>
    /// All nine lists are created here and never reassigned, so decoding a second response into the
    /// same instance appends to them.
    /// </summary>
    private readonly List<CommonSkin> _commonSkinList = new List<CommonSkin>();
    private readonly List<CommonHero> _commonHeroList = new List<CommonHero>();
    private int _nameSetCount;
    private readonly List<CommonNotice> _commonNoticeList = new List<CommonNotice>();
    private readonly List<CommonItem> _commonItemList = new List<CommonItem>();
    private readonly List<CommonNoticeGg> _commonNoticeGgList = new List<CommonNoticeGg>();
    private readonly List<CommonFriend> _chatBlackList = new List<CommonFriend>();
    private readonly List<CommonDecorSkin> _commonDecorSkinList = new List<CommonDecorSkin>();
    private readonly List<int> _commonToolGridList = new List<int>();
    private readonly List<int> _commonMarkList = new List<int>();
    private bool _isNewUser;
    /// <summary>
    /// The four nested messages start null and stay null when their tag is absent, so callers must
    /// check commonUser, commonArenaUser, commonFirstRecharge and card before use.
    /// </summary>
    private CommonUser _commonUser;
    private CommonArenaUser _commonArenaUser;
    private CommonFirstRecharge _commonFirstRecharge;
    private CommonMonthCard _card;
    private int _curHeroId;
    private bool _isTestUser;
    private long _now;
    private IExtension extensionObject;

    /// <summary>
    /// Tag 1 leads the contract although its field is declared after the lists; the order of fields
    /// in code has no effect on tags.
    /// </summary>
    [ProtoMember(1, IsRequired=false, Name="isNewUser", DataFormat=DataFormat.Default)]
    [DefaultValue(false)]
    public bool isNewUser
    {
      get
      {
        return this._isNewUser;
      }
      set
      {
        this._isNewUser = value;
      }
    }

    [ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string uid
    {
      get
      {
        return this._uid;
      }
      set
      {
        this._uid = value;
      }
    }

    /// <summary>
    /// DefaultValue((string) null) on a class-typed member only marks null as the default; a null
    /// commonUser is not written.
    /// </summary>
    [DefaultValue((string) null)]
    [ProtoMember(3, IsRequired=false, Name="commonUser", DataFormat=DataFormat.Default)]
    public CommonUser commonUser
    {
      get
      {
        return this._commonUser;
      }
      set
      {
        this._commonUser = value;
      }
    }

    [DefaultValue((string) null)]
    [ProtoMember(4, IsRequired=false, Name="commonArenaUser", DataFormat=DataFormat.Default)]
    public CommonArenaUser commonArenaUser
    {
      get
      {
        return this._commonArenaUser;
      }
      set
      {
        this._commonArenaUser = value;
      }
    }

    /// <summary>
    /// Each CommonSkin is written as a separate length-prefixed entry under tag 5; an empty list
    /// writes nothing, and the receiver then sees an empty list, not null.
    /// </summary>
    [ProtoMember(5, Name="commonSkinList", DataFormat=DataFormat.Default)]
    public List<CommonSkin> commonSkinList
    {
      get
      {
        return this._commonSkinList;
      }
    }

    [ProtoMember(6, Name="commonHeroList", DataFormat=DataFormat.Default)]
    public List<CommonHero> commonHeroList
    {
      get
      {
        return this._commonHeroList;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(10, IsRequired=false, Name="nameSetCount", DataFormat=DataFormat.TwosComplement)]
    public int nameSetCount
    {
      get
      {
        return this._nameSetCount;
      }
      set
      {
        this._nameSetCount = value;
      }
    }

    [ProtoMember(11, Name="commonNoticeList", DataFormat=DataFormat.Default)]
    public List<CommonNotice> commonNoticeList
    {
      get
      {
        return this._commonNoticeList;
      }
    }

    [ProtoMember(13, Name="commonItemList", DataFormat=DataFormat.Default)]
    public List<CommonItem> commonItemList
    {
      get
      {
        return this._commonItemList;
      }
    }

    [ProtoMember(14, Name="commonNoticeGgList", DataFormat=DataFormat.Default)]
    public List<CommonNoticeGg> commonNoticeGgList
    {
      get
      {
        return this._commonNoticeGgList;
      }
    }

    [DefaultValue((string) null)]
    [ProtoMember(15, IsRequired=false, Name="commonFirstRecharge", DataFormat=DataFormat.Default)]
    public CommonFirstRecharge commonFirstRecharge
    {
      get
      {
        return this._commonFirstRecharge;
      }
      set
      {
        this._commonFirstRecharge = value;
      }
    }

    [ProtoMember(16, Name="chatBlackList", DataFormat=DataFormat.Default)]
    public List<CommonFriend> chatBlackList
    {
      get
      {
        return this._chatBlackList;
      }
    }

    [DefaultValue((string) null)]
    [ProtoMember(17, IsRequired=false, Name="card", DataFormat=DataFormat.Default)]
    public CommonMonthCard card
    {
      get
      {
        return this._card;
      }
      set
      {
        this._card = value;
      }
    }

    [ProtoMember(18, Name="commonDecorSkinList", DataFormat=DataFormat.Default)]
    public List<CommonDecorSkin> commonDecorSkinList
    {
      get
      {
        return this._commonDecorSkinList;
      }
    }

    /// <summary>
    /// Unpacked repeated ints: every id costs its own tag 19 key, two bytes since tags above 15
    /// need a two-byte key, plus its varint.
    /// </summary>
    [ProtoMember(19, Name="commonToolGridList", DataFormat=DataFormat.TwosComplement)]
    public List<int> commonToolGridList
    {
      get
      {
        return this._commonToolGridList;
      }
    }

    [ProtoMember(20, IsRequired=false, Name="curHeroId", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int curHeroId
    {
      get
      {
        return this._curHeroId;
      }
      set
      {
        this._curHeroId = value;
      }
    }

    [ProtoMember(21, Name="commonMarkList", DataFormat=DataFormat.TwosComplement)]
    public List<int> commonMarkList
    {
      get
      {
        return this._commonMarkList;
      }
    }

    [DefaultValue(false)]
    [ProtoMember(22, IsRequired=false, Name="isTestUser", DataFormat=DataFormat.Default)]
    public bool isTestUser
    {
      get
      {
        return this._isTestUser;
      }
      set
      {
        this._isTestUser = value;
      }
    }

    /// <summary>
    /// Encoded as a 64-bit varint, so a value of 2^40 needs six bytes; 0 is omitted.
    /// </summary>
    [ProtoMember(23, IsRequired=false, Name="now", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0L)]
    public long now
    {
      get
      {
        return this._now;
      }
      set
      {
        this._now = value;
      }
    }

    /// <summary>
    /// Backs IExtensible: Extensible.GetExtensionObject reads or lazily creates extensionObject,
    /// where undeclared tags such as 7 to 9 and 12 are kept.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
