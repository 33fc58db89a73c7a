// Stand-in for UnityScript.Lang.UnityBuiltins, the UnityScript runtime's helpers, which no registry
// serves: only parseFloat(int), as MainUI and Controller call it.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static float parseFloat(int value)
        {
            return value;
        }
    }
}
