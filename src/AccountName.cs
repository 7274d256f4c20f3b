/// <summary>
/// Store account whose promotion config GetLink downloads.
/// </summary>
public enum AccountName
{
	TiKTokAndroid,
	RPSAndroid,
	TikTokIOS,
	RPSIOS
}
