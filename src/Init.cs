/*
 * Seeds default player preferences when the scene starts, then initializes the RiseSdk instance.
 */
using UnityEngine;

public class Init : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// GetInt returns 0 for a missing key, so these defaults are written only on first launch.
		if (PlayerPrefs.GetInt ("init") == 0) {
						PlayerPrefs.SetInt ("Music", 1);
						PlayerPrefs.SetInt ("FX", 1);
						PlayerPrefs.SetInt ("init", 1);
				}
				if (PlayerPrefs.GetInt ("Gun") == 0) {
						PlayerPrefs.SetInt ("Gun", 1);
				}

        PlayerPrefs.SetString("levelNameSurffix", "_{0:D2}");

        PlayerPrefs.SetInt("numTotalLevels", 20);

        RiseSdk.Instance.Init();
	}
}
