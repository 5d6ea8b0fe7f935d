// Stand-in for the analytics service: logs each event instead of sending it.
public static class CollectInfoEvent
{
	public enum EventType { Purchase_NewPlayer_package }

	public static void SendEvent(EventType type, string[] values) => UnityEngine.Debug.Log("Event " + type + ": " + string.Join(" ", values));
}
