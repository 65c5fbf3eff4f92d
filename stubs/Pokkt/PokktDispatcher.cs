// Stands in for the Pokkt SDK's callback receiver, the script PokktManager adds to the "pokktDispatcher" object;
// no game code calls into it.
using UnityEngine;

namespace Pokkt
{
	public class PokktDispatcher : MonoBehaviour
	{
	}
}
