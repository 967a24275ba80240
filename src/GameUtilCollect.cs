using UnityEngine;

namespace GameUtilCollect
{
	/// <summary>
	/// Text files under Resources (tables, map and scene data) read as lines.
	/// </summary>
	public static class TextTable
	{
		/// <summary>
		/// Every line of the TextAsset at path, without line ends; an empty array when there is no
		/// such file.
		/// </summary>
		public static string[] lines(string path)
		{
			TextAsset asset = Resources.Load(path) as TextAsset;
			if (asset == null)
			{
				Debug.Log("no text file " + path);
				return new string[0];
			}
			return asset.text.Replace("\r", string.Empty).Split('\n');
		}
	}
}
