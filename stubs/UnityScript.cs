// Stand-in for the UnityScript runtime (Boo.Lang and UnityScript.Lang), which the compiled
// UnityScript files import. It holds only the string join that HUDScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}

namespace UnityScript.Lang
{
    /// <summary>
    /// Keeps the namespace visible to the files that import it; they use nothing from it.
    /// </summary>
    internal static class Namespace
    {
    }
}
