// Stand-ins for two of Unity's script runtimes, which no package serves: Boo.Lang and
// UnityScript.Lang. Only the conversions that the game's scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool ToBool(object value)
        {
            return value is bool ? (bool)value : value != null;
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            return int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
