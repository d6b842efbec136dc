using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Gives the text of a language key as the scene's langControl (on the object named
	/// languageControl) has it for the current language.
	/// </summary>
	public class Localizator
	{
		private static Localizator instance;

		public static Localizator getInstance()
		{
			if (instance == null)
				instance = new Localizator();
			return instance;
		}

		public string getString(string key)
		{
			return GameObject.Find("languageControl").GetComponent<langControl>().GetKeyValue(key);
		}
	}
}
