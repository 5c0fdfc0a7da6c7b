// Stand-in for the Android native plugin: the phone's share sheet. It shares nothing; it prints what it was handed. Written from the game's calls; not the plugin's code.
using UnityEngine;

public class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
	{
		string image = texture != null ? texture.width + "x" + texture.height : "no image";
		string package = string.IsNullOrEmpty(packageNamePattern) ? "(any)" : packageNamePattern;
		System.Console.WriteLine("Share sheet: caption \"" + caption + "\", message \"" + message + "\", image " + image + ", package " + package);
	}
}
