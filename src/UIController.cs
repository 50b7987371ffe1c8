/*
 * Handles the Escape key and screen buttons: Escape opens a Yes/No quit dialog whose Yes quits the
 * app, rate opens the Android store page, restart reloads GameScene, and share captures the screen
 * and shares it with the last score.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class UIController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown( KeyCode.Escape ))
		{
			MobileNativeDialog dialog = new MobileNativeDialog(Constants.QUIT_POP_UP_TITLE, Constants.QUIT_POP_UP_MESSAGE,"Yes","No");
			// Each Escape press builds a new dialog with its own handler attached.
			dialog.OnComplete +=  OnDialogClose;

		}
	}

	void OnDialogClose(MNDialogResult result)
	{
		switch(result) {
			case MNDialogResult.YES:
			Application.Quit();
			break;
			case MNDialogResult.NO:
			break;
		}
	}

	public void OnRateButtonClick()
	{
		Application.OpenURL (Constants.androidAppUrl);
    }

    public void OnShareButtonClick()
    {
        // Runs as a coroutine so the capture can wait for the frame to finish drawing.
        StartCoroutine(ShareScreenshot());
    }

    // ReadPixels reads the frame on screen, which is only drawn by the end of the frame.
    IEnumerator ShareScreenshot()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the pixels read above, so the texture holds the captured screen.
        texture.Apply();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UM_ShareUtility.ShareMedia("Text to share", "OMG! I got " + PlayerPrefs.GetInt("LastScore", 0) + " points in Stack+ game. " + Constants.iphoneAppUrl, texture);
        }else
        {
            UM_ShareUtility.ShareMedia("Text to share", "OMG! I got " + PlayerPrefs.GetInt("LastScore", 0) + " points in Stack+ game. " + Constants.androidAppUrl, texture);
        }
        // The texture is destroyed once ShareMedia has returned.
        Destroy(texture);
        File.Delete("UnityScreenshot.png");
    }

	public void OnRestartButtonClick() {
		Application.LoadLevel("GameScene");
	}

}
