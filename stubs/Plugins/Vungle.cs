// Stand-in for the Vungle ad plug-in: a modal ad ends at once.
using System;

public static class Vungle
{
	public static event Action onAdEndedEvent;

	public static void init (string appId)
	{
		Console.WriteLine("vungle: init " + appId);
	}

	public static void playModalAd ()
	{
		Console.WriteLine("vungle: modal ad shown and ended");
		onAdEndedEvent?.Invoke();
	}
}
