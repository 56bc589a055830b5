// Stand-in for the Boo and UnityScript runtime names that src/ uses: of these, only
// RuntimeServices.op_Addition is called, as UnityScript's + of strings and numbers.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object left, object right) => string.Concat(left, right);
    }
}

namespace UnityScript.Lang
{
}
