// Stand-in for NGUI's Localization: the game ships no localization dictionary, so no language is
// known (knownLanguages is null) and the chosen language is only remembered.
public static class Localization
{
    private static string mLanguage;

    public static string[] knownLanguages
    {
        get { return null; }
    }

    public static string language
    {
        get { return mLanguage; }
        set { mLanguage = value; }
    }
}
