/*
 * Fills a panel with free-gem offers fetched from the Parse "FreeGems" class, ordered by "stt".
 * init clears earlier rows, shows the loading text, hides refresh and starts LoadFreeGems.
 * LoadFreeGems waits for the query, clones freeGemItem for each result, fills in its
 * HTFreeGemItems fields and resizes the panel. isLoading stays true until a load finishes, so
 * activePanel restarts loading only when the previous load did not complete. Escape or the back
 * button hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Parse;

public class HTFreeGems : MonoBehaviour {
    public GameObject freeGemItem;
    public Transform panel;
    public Text loadingText;
    public GameObject refreshBtn;
    bool isLoading;

    public void reload()
    {
        print("Free Gem panel enabled!");
        init();
    }

    public void activePanel()
    {
        if (isLoading)
            init();
        
    }
    public void init()
    {
        isLoading = true;
        loadingText.gameObject.SetActive(true);
        refreshBtn.SetActive(false);
        // Child 0 is kept and only later children, the rows from earlier loads, are destroyed.
        // Destroy is deferred until the end of the frame, so childCount does not shrink during the
        // loop.
        for (int i = 1; i < panel.transform.childCount; i++)
        {
            Destroy(panel.GetChild(i).gameObject);
        }
        StartCoroutine(LoadFreeGems());
    }

    public void Start()
    {
        // Stops any load still running before starting a fresh one.
        StopAllCoroutines();
        init();
    }
    IEnumerator LoadFreeGems()
    {
        IEnumerable<ParseObject> results = null;
            var query = ParseObject.GetQuery("FreeGems").OrderBy("stt");
            var task = query.FindAsync().ContinueWith(t =>
            {
                // A faulted query yields an empty list, so no rows are added and the panel still
                // leaves its loading state.
                results = t.IsFaulted ? new List<ParseObject>() : t.Result;
                Debug.Log("in find?");
            });
            Debug.Log("before?");

            // Polls one frame at a time until the continuation has finished, so results is set
            // before it is read and Unity objects are created here rather than inside the
            // continuation.
            while (!task.IsCompleted)
            {
                yield return null;
            }
            int count = 0;
            foreach (var obj in results)
            {
                count++;
                Debug.Log("Run for?");
                GameObject go = Instantiate(freeGemItem) as GameObject;
                go.transform.SetParent(panel);
                go.transform.localScale = new Vector3(1, 1, 1);
                go.SetActive(true);
                HTFreeGemItems item = go.GetComponent<HTFreeGemItems>();
                // Each result needs des, value, android, ios and wp fields, and value must parse
                // as an int. ObjectId becomes the item's stored-flag key.
                item.textDes.text = obj["des"].ToString();
                item.textValue.text = obj["value"].ToString();
                item.id = obj.ObjectId;
                item.value = int.Parse(obj["value"].ToString());
                item.linkAndroid = obj["android"].ToString();
                item.linkIOS = obj["ios"].ToString();
                item.linkWP = obj["wp"].ToString();
            }
            RectTransform panelRectTransform = panel.GetComponent<RectTransform>();
            // Height is 80 units per row, so 5 offers give a panel 400 units tall. The width is
            // kept.
            panelRectTransform.sizeDelta = new Vector2(panelRectTransform.sizeDelta.x, count * 80);
            loadingText.gameObject.SetActive(false);
            isLoading = false;
            refreshBtn.SetActive(true);
    }

    public void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            btnBackClicked();
        }
    }
    public void btnBackClicked()
    {
        gameObject.SetActive(false);
    }
}
