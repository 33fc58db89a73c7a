// Stand-in for Boo.Lang.Runtime.RuntimeServices, the Boo runtime, which no registry serves: only
// EqualityOperator, as Controller calls it.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            return object.Equals(lhs, rhs);
        }
    }
}
