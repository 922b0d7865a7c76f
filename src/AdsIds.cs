/// <summary>
/// The links that the menus open: the store page (the one Scene6.Click_Rate opens), the privacy
/// policy and the more-games page (the ones Main_Menu opens for Policy and More).
/// </summary>
public static class AdsIds {
	public static string appId = "https://play.google.com/store/apps/details?id=com.telbetec.wedding.cake.maker";
	public static string PrivacyPolicy = "http://studio.example/privacy_policy.html";
	public static string moreGames = "https://play.google.com/store/search?q=examplestudio&hl=en";
}
