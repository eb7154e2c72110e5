using UnityEngine;

//keeps an int array in PlayerPrefs: its length under the key, each value under the key and its index
public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray){
		PlayerPrefs.SetInt(key, intArray.Length);
		for(int i = 0; i < intArray.Length; i++)
			PlayerPrefs.SetInt(key + i, intArray[i]);
	}
	
	//a key never saved gives defaultSize copies of defaultValue
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize){
		int[] values = new int[PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultSize];
		for(int i = 0; i < values.Length; i++)
			values[i] = PlayerPrefs.GetInt(key + i, defaultValue);
		return values;
	}
}
