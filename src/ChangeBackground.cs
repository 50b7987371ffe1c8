/*
 * Tints the background sprites once at start with a single random three-color palette taken from
 * ColorGenerator.instance, choosing the color by the name of each container under background.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeBackground : MonoBehaviour
{
    public GameObject background;
    
    // Use this for initialization
    void Start()
    {
        // One palette is fetched before the loops, so all three containers share one set. This
        // needs ColorGenerator.instance to be set and its map already built.
        List<Color32> colorList = ColorGenerator.instance.getColorMapRandom();
        for (int i = 0; i < background.transform.childCount; i++)
        {
            GameObject bg_Container = background.transform.GetChild(i).gameObject;
            
            for(int j = 0; j < bg_Container.transform.childCount; j++)
            {
                GameObject bg = bg_Container.transform.GetChild(j).gameObject;

                // Containers with any other name are left as they are. Every child of a matching
                // container gets the same color.
                if(bg_Container.name == "Background1")
                {
                    bg.GetComponent<SpriteRenderer>().color = colorList[0];
                }
                else if (bg_Container.name == "Background2")
                    bg.GetComponent<SpriteRenderer>().color = colorList[1];
                else if (bg_Container.name == "Background3")
                    bg.GetComponent<SpriteRenderer>().color = colorList[2];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
