/*
 * Loads a scene asynchronously and mirrors its progress in progressImg's fill. HTW sets Level, and
 * showAnimFinished starts loading that stored level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HTWLoading : MonoBehaviour {
	float progress;
	public Image progressImg;
	public int Level;
	// Use this for initialization
	void Start () {

    }
    public void showAnimFinished()
    {
        loadLevel(Level);
    }
    public void loadLevel(int level)
    {
        StartCoroutine(LoadLevelAsync(level));
    }
    IEnumerator LoadLevelAsync(int level)
    {
        AsyncOperation async = Application.LoadLevelAsync(level);
        while (!async.isDone)
        {
            // Updated once per frame until the load reports done.
            progress = async.progress;

            progressImg.fillAmount = progress;
            yield return null;
        }
    }
}
