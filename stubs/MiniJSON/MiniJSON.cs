// Stands in for the MiniJSON library: the game only names its namespace (`using MiniJSON;`).
namespace MiniJSON
{
	class Placeholder { }
}
