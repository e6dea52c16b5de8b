// Stand-in for the game engine: nothing of it is called, so only its namespace is declared.
namespace UnityEngine
{
}
