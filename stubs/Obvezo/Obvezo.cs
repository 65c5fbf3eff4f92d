// Stand-in for the com.obvezo vendor plug-in: GameManager.MenusAndBatsmanSelect.cs imports the
// namespace but calls nothing in it, so only the namespace is needed.
namespace com.obvezo
{
	internal static class ObvezoPlugin
	{
	}
}
