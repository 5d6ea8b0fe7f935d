public enum PlayerState { Run, Roll, Dead }

public class GameData : SingletonBase<GameData> {
	public int CollectCoin;
	public int CoinMultiple = 1;
	public PlayerState CurPlayerState;
}
