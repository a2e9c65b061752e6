/// <summary>
/// Bundle info.
/// </summary>
public class BundleInfo
{
    public string Name;
    public string ServerPath;
    public string Version;
    /// <summary>
    /// Derived from ServerPath starting at its first '/', e.g. "pc/ui/" gives "/ui/".
    /// </summary>
    public string LocalPath;
}
