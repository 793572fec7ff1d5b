/*
 * Wraps PlayerPrefs so that keys and values are both stored as strings passed through crypt. Ints
 * and floats are written as text and parsed back, and each setter saves immediately.
 */
using UnityEngine;
using System.Text;
public class HTSecuredPlayerPrefs : MonoBehaviour {
	static int KEY = 129;
	
	public static void setString(string key, string value){
		PlayerPrefs.SetString(crypt(key),crypt(value));
		PlayerPrefs.Save();
	}
	public static string getString(string key){
		return crypt(PlayerPrefs.GetString(crypt(key)));
	}
	public static void setInt(string key, int value){
		PlayerPrefs.SetString(crypt(key),crypt(string.Empty + value));
		PlayerPrefs.Save();
	}
	public static int getInt(string key, int defaultValue=0){
		string val = crypt(PlayerPrefs.GetString(crypt(key)));
		// A missing key reads back as empty and returns defaultValue. Otherwise the text must
		// parse as a number.
		if(val.Equals(string.Empty))
			return defaultValue;
		return int.Parse(val);
	}
	public static void setFloat(string key, float value){
		PlayerPrefs.SetString(crypt(key),crypt(string.Empty + value));
		PlayerPrefs.Save();
	}
	public static float getFloat(string key, int defaultValue=0){
		string val = crypt(PlayerPrefs.GetString(crypt(key)));
		if(val.Equals(string.Empty))
			return defaultValue;
		return float.Parse(val);
	}
	
	/// <summary>
	/// XORs every character with KEY. Applying it twice restores the original, so the same method
	/// both encodes and decodes, and an empty string stays empty.
	/// </summary>
	public static string crypt(string str){
		StringBuilder outSb = new StringBuilder(str.Length);
		
		for (int i = 0; i < str.Length; i++) {
			char c = str[i];
			c = (char) (c ^ KEY);
			outSb.Append(c);
		}
		
		return outSb.ToString();
	}
}
