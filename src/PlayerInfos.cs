/*
 * Holds player progress in static fields, which Init loads and which are written back through
 * HTSecuredPlayerPrefs with one key per value.
 */
using UnityEngine;

public class PlayerInfos : MonoBehaviour {

	//skin
	public static int[] SKIN = new int[10];
	public static string SKIN_KEY = "SKIN";
	public static int selectedSkin = 0;
	
	public static int BEST_SCORE = 0;
	public static string BEST_KEY = "BEST_SCORE";

	public static int TOTAL_GEM = 0;
	public static string TOTAL_KEY = "TOTAL_GEM";

	//for saving
	public static void Init() {
		for (int i = 0; i < SKIN.Length; i++) {
			// Keys run from SKIN0 to SKIN9, and -1 means locked.
			SKIN[i] = HTSecuredPlayerPrefs.getInt(SKIN_KEY + i, -1);
		}
		
		BEST_SCORE = HTSecuredPlayerPrefs.getInt (BEST_KEY, 0);
		TOTAL_GEM = HTSecuredPlayerPrefs.getInt (TOTAL_KEY, 0);
	}

	public static void unlockSkin(int id) {
		// Any value from 1 to 998 marks the skin unlocked, because the upper bound is exclusive.
		SKIN [id] = Random.Range (1,999);
		HTSecuredPlayerPrefs.setInt (SKIN_KEY + id, SKIN [id]);
	}

	public static void saveBestScore() {
		HTSecuredPlayerPrefs.setInt (BEST_KEY, BEST_SCORE);
	}

	public static void saveTotalGem() {
		HTSecuredPlayerPrefs.setInt (TOTAL_KEY, TOTAL_GEM);
	}
}
