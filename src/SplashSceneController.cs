using UnityEngine;

public class SplashSceneController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is the Android back key; every press opens another quit dialog.
		if (Input.GetKeyDown( KeyCode.Escape ))
		{ 
			MobileNativeDialog dialog = new MobileNativeDialog(Constants.QUIT_POP_UP_TITLE, Constants.QUIT_POP_UP_MESSAGE,"Yes","No");
			dialog.OnComplete +=  OnDialogClose;
		}
	}

	public void onPlayButtonClick() {
		Application.LoadLevel("GameScene");
	}

	//--------------QUIT POPUP HANDLE---------------------
	void OnDialogClose(MNDialogResult result)
	{
		// Only Yes quits; any other result keeps the game running.
		switch(result) {
			case MNDialogResult.YES:
			Application.Quit();
			break;
			case MNDialogResult.NO:
			break;
		}
	}
}
