// Stand-in for the Boo.Lang runtime, which no registry here serves: only the string join that
// the briefing scripts call.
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
