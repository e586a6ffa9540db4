// Stand-in for LitJson's Lexer, which the LitJson package keeps internal. FsmContext names it and
// calls none of its members.
namespace LitJson
{
    internal class Lexer
    {
    }
}
