namespace MelneNo
{
	/// <summary>
	/// A language of the translation service: its name and its code.
	/// </summary>
	public class LanguageModel
	{
		public string languageName;
		public string languageCode;

		public LanguageModel(string name, string code)
		{
			languageName = name;
			languageCode = code;
		}
	}
}
