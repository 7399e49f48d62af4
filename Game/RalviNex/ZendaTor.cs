using System.Collections.Generic;
using UnityEngine;

namespace RalviNex
{
	public class ZendaTor
	{
		/// <summary>
		/// A java.util.HashMap holding each entry of the dictionary.
		/// </summary>
		public static AndroidJavaObject dictionaryToJO(Dictionary<string, string> dictionary)
		{
			AndroidJavaObject mapJO = new AndroidJavaObject("java.util.HashMap");
			foreach(KeyValuePair<string, string> entry in dictionary)
			{
				mapJO.Call<AndroidJavaObject>("put", entry.Key, entry.Value);
			}
			return mapJO;
		}
	}
}
