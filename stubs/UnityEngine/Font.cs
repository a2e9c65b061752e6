// Stand-in for Unity's Font, CharacterInfo and FontStyle: fonts are not shipped, so a font is a
// placeholder whose glyphs are one em wide for full-width (CJK) characters and half an em for the rest.
namespace UnityEngine
{
    public class Font : Object
    {
        // Glyphs are measured on demand here, so there is nothing to prepare.
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = ch >= 0x2E80 ? size : (size + 1) / 2 };
            return true;
        }
    }

    public struct CharacterInfo
    {
        // Pixels from this glyph's origin to the next one's.
        public int advance { get; set; }
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }
}
