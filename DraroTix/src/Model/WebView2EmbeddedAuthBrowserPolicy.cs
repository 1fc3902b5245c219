/*
 * Decides whether embedded WebView2 auth is on: a local value other than 9999 overrides gpValue,
 * and only 1 enables it.
 */
namespace DraroTix.Model
{
    public static class WebView2EmbeddedAuthBrowserPolicy
    {
        public const ulong ValueNotDefined = 9999UL;

        public static bool IsEnabled(ulong localValue, ulong gpValue)
        {
            if (localValue != ValueNotDefined)
            {
                return localValue == 1UL;
            }

            return gpValue == 1UL;
        }
    }
}
