// Stand-in for NPinyin (namespace NPinyin): Pinyin.GetPinyin(char) gives the pinyin of a
// character. No pinyin table is at hand here, so every character, ASCII or not, is given back as
// it is (a one-character string, never empty).
namespace NPinyin
{
    public static class Pinyin
    {
        public static string GetPinyin(char ch)
        {
            return ch.ToString();
        }
    }
}
