// Stand-in for Unity's script runtime UnityScript.Lang, which no package serves. Only the
// conversion that the game's scripts call.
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
