// Stand-in for PoolManager's spawn pool, which the game only declares.
namespace PathologicalGames
{
	public class SpawnPool { }
}
