/// <summary>
/// Recycling helper for a long list under a UIWrapContent; the work is DataWrapContent's.
/// </summary>
public class UIWrapContentHelper : DataWrapContent
{
}
