// Stand-in for the IABAndroid in-app billing plugin: no billing service is reached here, and nothing is ever bought.
using System;

public class IABAndroid {
	/// <summary>
	/// The key is ignored.
	/// </summary>
	public static void init(string key) {
		Console.WriteLine("IABAndroid.init: billing is not available here; nothing was bought.");
	}
}
