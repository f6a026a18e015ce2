// Stand-in for the Etcetera plug-in's web view: prints the address; nothing is fetched.
using System;

public static class EtceteraAndroid
{
	public static void showWebView (string url)
	{
		Console.WriteLine("web view: " + url);
	}
}
