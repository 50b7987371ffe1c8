/*
 * Builds its own table of twelve three-color palettes in Start and then tints the sprites under
 * this object's children named Background1, Background2 and Background3. Each sprite draws a fresh
 * random palette, so sprites in one container can end up with colors from different palettes. The
 * table lives only in this component and is filled in Start, so getColorMapRandom works only after
 * that.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeSplashBackground : MonoBehaviour
{

    private int random;

    /// <summary>
    /// Keys 0 to 11, each mapping to a list of exactly three colors. Index 0, 1 and 2 of a list go
    /// to Background1, Background2 and Background3.
    /// </summary>
    private Dictionary<int, List<Color32>> colorMap;
    // Use this for initialization
    void Start()
    {
        // Created here rather than at declaration, so colorMap is null until Start has run.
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
        // From this palette on, alpha is 50 instead of 255, so these colors are drawn mostly
        // transparent.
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

        // Walks each direct child as a container and then each sprite inside it. Every grandchild
        // of a named container must carry a SpriteRenderer, or GetComponent returns null and
        // setting color throws.
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject bg_Container = transform.GetChild(i).gameObject;

            for (int j = 0; j < bg_Container.transform.childCount; j++)
            {
                GameObject bg = bg_Container.transform.GetChild(j).gameObject;

                if (bg_Container.name == "Background1")
                {
                    // Unlike ChangeBackground, getColorMapRandom is called once per sprite. Two
                    // sprites in Background1 can therefore get index 0 of two different palettes.
                    bg.GetComponent<SpriteRenderer>().color = getColorMapRandom()[0];
                }
                else if (bg_Container.name == "Background2")
                    bg.GetComponent<SpriteRenderer>().color = getColorMapRandom()[1];
                else if (bg_Container.name == "Background3")
                    bg.GetComponent<SpriteRenderer>().color = getColorMapRandom()[2];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // picks a random list of 3 colors and returns it
    public List<Color32> getColorMapRandom()
    {
        // Random.Range with int arguments excludes the upper bound, giving 0 to 11, which matches
        // the twelve keys. Adding a palette means raising 12 as well, or the new key is never
        // drawn.
        return colorMap[Random.Range(0, 12)];
    }
 }
