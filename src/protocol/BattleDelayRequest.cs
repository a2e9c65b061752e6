/*
 * Protobuf-net request made of one string and nine int fields numbered 1 to 10, each optional and
 * left at its initializer value when absent from the input. Every member declares a DefaultValue
 * equal to its initializer, so protobuf-net omits any field whose value is still the default, and
 * a fresh instance with nothing set serializes to zero bytes. Unknown fields from a peer are held
 * in the extension object and written back out on re-serialization.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleDelayRequest")]
  public partial class BattleDelayRequest : global::ProtoBuf.IExtensible
  {
    public BattleDelayRequest() {}
    
    /// <summary>
    /// Empty string is both the initializer and the declared default, so an empty host is not
    /// written, and a reader that sees no field 1 gets empty rather than null.
    /// </summary>
    private string _host = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"host", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string host
    {
      get { return _host; }
      set { _host = value; }
    }
    private int _HeartBeatNum = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint: HeartBeatNum 300 becomes tag 10 then AC 02, three
    /// bytes in all, while a negative value takes ten bytes for the number alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HeartBeatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HeartBeatNum
    {
      get { return _HeartBeatNum; }
      set { _HeartBeatNum = value; }
    }
    private int _DelayNum1 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"DelayNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DelayNum1
    {
      get { return _DelayNum1; }
      set { _DelayNum1 = value; }
    }
    private int _DelayNum2 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"DelayNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DelayNum2
    {
      get { return _DelayNum2; }
      set { _DelayNum2 = value; }
    }
    private int _DelayNum3 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DelayNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DelayNum3
    {
      get { return _DelayNum3; }
      set { _DelayNum3 = value; }
    }
    private int _FPS = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"FPS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FPS
    {
      get { return _FPS; }
      set { _FPS = value; }
    }
    private int _FPS1 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"FPS1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FPS1
    {
      get { return _FPS1; }
      set { _FPS1 = value; }
    }
    private int _FPS2 = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"FPS2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FPS2
    {
      get { return _FPS2; }
      set { _FPS2 = value; }
    }
    private int _FPS3 = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"FPS3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FPS3
    {
      get { return _FPS3; }
      set { _FPS3 = value; }
    }
    private int _FPS4 = default(int);
    /// <summary>
    /// Field numbers up to 15 keep a one-byte tag, so FPS4 at field 10 is tagged 50; a peer using
    /// other numbers for these members would read the values into different members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"FPS4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FPS4
    {
      get { return _FPS4; }
      set { _FPS4 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation: protobuf-net calls it to store fields it does not
    /// recognise, creating the store only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
