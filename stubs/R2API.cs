// Stand-in for R2API's LanguageAPI: the text that it adds for a token is what the game shows for it.
using RoR2;

namespace R2API
{
    public static class LanguageAPI
    {
        public static void Add(string token, string text)
        {
            Language.strings[token] = text;
        }
    }
}
