/*
 * Holds one shared table of twelve three-color palettes behind a static instance that survives
 * scene loads. Awake settles which copy becomes instance. Start fills the table, and
 * getColorMapRandom hands out one of its lists at random. Callers such as ChangeBackground index
 * the result at 0, 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorGenerator : MonoBehaviour {
    /// <summary>
    /// Set in Awake by the first copy that wakes. Later copies destroy their own GameObject rather
    /// than replace it.
    /// </summary>
    public static ColorGenerator instance;

    private int random;

    /// <summary>
    /// Filled in Start, so a call to getColorMapRandom before this object's Start has run indexes a
    /// null dictionary and throws.
    /// </summary>
    private Dictionary<int,List<Color32>> colorMap;
    // Use this for initialization
    void Start()
    {
        // Each palette gets its own new List, because reusing one list would make every key share
        // the same three colors.
        colorMap = new Dictionary<int, List<Color32>>();

        List<Color32> colorList;

        // Color 1
        colorList = new List<Color32>();
        colorList.Add(new Color32(255, 173, 92, 255));
        colorList.Add(new Color32(102, 204, 153, 255));
        colorList.Add(new Color32(200, 92, 255, 255));
        colorMap.Add(0, colorList);

        // Color 2
        colorList = new List<Color32>();
        colorList.Add(new Color32(92, 173, 255, 255));
        colorList.Add(new Color32(204, 102, 153, 255));
        colorList.Add(new Color32(102, 204, 153, 255));
        colorMap.Add(1, colorList);

        // Color 3
        colorList = new List<Color32>();
        colorList.Add(new Color32(92, 173, 255, 255));
        colorList.Add(new Color32(255, 92, 173, 255));
        colorList.Add(new Color32(135, 199, 101, 255));
        colorMap.Add(2, colorList);

        // Color 4
        colorList = new List<Color32>();
        colorList.Add(new Color32(255, 143, 233, 255));
        colorList.Add(new Color32(143, 233, 255, 255));
        colorList.Add(new Color32(233, 255, 143, 255));
        colorMap.Add(3, colorList);

        // Color 5
        colorList = new List<Color32>();
        colorList.Add(new Color32(255, 165, 143, 255));
        colorList.Add(new Color32(143, 255, 165, 255));
        colorList.Add(new Color32(165, 143, 255, 255));
        colorMap.Add(4, colorList);

        // Color 6
        colorList = new List<Color32>();
        // Palettes at keys 5 to 11 use alpha 50, so they render mostly transparent, while keys 0
        // to 4 are opaque.
        colorList.Add(new Color32(159, 255, 117, 50));
        colorList.Add(new Color32(255, 117, 159, 50));
        colorList.Add(new Color32(117, 159, 255, 50));
        colorMap.Add(5, colorList);

        // Color 7
        colorList = new List<Color32>();
        colorList.Add(new Color32(143, 176, 255, 50));
        colorList.Add(new Color32(255, 143, 176, 50));
        colorList.Add(new Color32(176, 255, 143, 50));
        colorMap.Add(6, colorList);

        // Color 8
        colorList = new List<Color32>();
        colorList.Add(new Color32(104, 100, 232, 50));
        colorList.Add(new Color32(100, 232, 104, 50));
        colorList.Add(new Color32(232, 104, 80, 50));
        colorMap.Add(7, colorList);

        // Color 9
        colorList = new List<Color32>();
        colorList.Add(new Color32(142, 201, 149, 50));
        colorList.Add(new Color32(243, 91, 146, 50));
        colorList.Add(new Color32(255, 212, 0, 50));
        colorMap.Add(8, colorList);

        // Color 10
        colorList = new List<Color32>();
        colorList.Add(new Color32(254, 215, 102, 50));
        colorList.Add(new Color32(254, 74, 73, 50));
        colorList.Add(new Color32(42, 183, 202, 50));
        colorMap.Add(9, colorList);

        // Color 11
        colorList = new List<Color32>();
        colorList.Add(new Color32(254, 74, 73, 50));
        colorList.Add(new Color32(42, 183, 202, 50));
        colorList.Add(new Color32(254, 215, 102, 50));
        colorMap.Add(10, colorList);

        // Color 12
        colorList = new List<Color32>();
        colorList.Add(new Color32(42, 183, 202, 50));
        colorList.Add(new Color32(115, 204, 129, 50));
        colorList.Add(new Color32(183, 68, 184, 50));
        colorMap.Add(11, colorList);
    }

    // Awake is called earlier than start
    void Awake()
    {
        // A copy that finds another instance already set, for example one brought into a reloaded
        // scene, removes its whole GameObject. Only the first instance survives across loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            // Marks the object to persist across scene loads before publishing it as the instance.
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // picks a random list of 3 colors and returns it
    public List<Color32> getColorMapRandom()
    {
       // The int overload excludes 12, so keys 0 to 11 are drawn. The returned list is the stored
       // one, so a caller that edits it changes the table.
       return colorMap[UnityEngine.Random.Range(0,12)];
    }
}
