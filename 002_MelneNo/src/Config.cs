namespace MelneNo
{
	public static class Config
	{
		// Placeholders: the app's own client id and secret are not part of this source.
		public const string BING_CLIENT_ID = "YOUR_CLIENT_ID";
		public const string BING_CLIENT_SECRET = "YOUR_CLIENT_SECRET";
		public const string BING_SCOPE = "http://api.microsofttranslator.com";
	}
}
