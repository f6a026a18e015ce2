/*
 * Holds string constants keyed to the game modes and to ad removal, plus identifiers for
 * advertising and offer services and a more-games address; one banner identifier is a static
 * field, so it can change at runtime.
 */
using UnityEngine;

public class IDs : MonoBehaviour {

	public const string MODE_DELUXE = "deluxmode";
	public const string MODE_FUN = "funmode";
	public const string MODE_KID = "kidsmode";
	public const string MODE_BABY = "babymode";
	public const string REMOVE_ADS = "removeads";

	public const string VUNGLE = "YOUR_VUNGLE_APP_ID";
	
	public const string ADMOB  = "com.example.metaljetshooter";
	public static string ADMOB_BANNER = "YOUR_ADMOB_BANNER_UNIT_ID";
	public const string ADMOB_POPUP = "YOUR_ADMOB_POPUP_UNIT_ID";

	public const string MORE_GAMES = "http://games.example/more-apps/index.php?id=android";
	
	public const string TAPJOY_ID = "YOUR_TAPJOY_APP_ID";
	public const string TAPJOY_SECRET = "YOUR_TAPJOY_SECRET_KEY";
}
