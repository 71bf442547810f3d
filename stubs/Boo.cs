// Stand-in for the runtime of Boo, the language these scripts were converted from, which NuGet
// does not serve: only the operator that ScoreScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
