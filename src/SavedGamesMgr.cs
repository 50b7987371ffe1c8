/*
 * Saves and loads string values in the cloud, through iCloud on iOS and Google Play saved-game
 * snapshots on other platforms. Start initialises iCloud on iOS. put writes at once, while get
 * records the key in objKey, subscribes a handler and starts a request. Each handler first
 * unsubscribes itself, then on success copies the value into PlayerPrefs under objKey and sends
 * CloudDataLoad to MessageTarget.
 */
using UnityEngine;

public class SavedGamesMgr : MonoBehaviour {
	public GameObject MessageTarget;
	/// <summary>
	/// Key of the latest get; the result handlers match and store under it, so a second get before
	/// the first answers replaces it.
	/// </summary>
	private string objKey;
	private bool isIOS = Application.platform == RuntimePlatform.IPhonePlayer;

	// Use this for initialization
	void Start () {
		if (isIOS)
		{
			iCloudManager.OnCloudInitAction += CloudInitAction;
			ISN_Singleton<iCloudManager>.Instance.init ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void CloudInitAction (ISN_Result result) {
		// Unsubscribing first means later init events no longer reach this handler.
		iCloudManager.OnCloudInitAction -= CloudInitAction;

		if(result.IsSucceeded) {

			IOSNativePopUpManager.showMessage("iCloud", "Initialisation Success!");

		} else {
			IOSNativePopUpManager.showMessage("iCloud", "Initialisation Failed!");		
		}
	}
	private void ActionGameSaveResult(GP_SpanshotLoadResult result)
	{
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		Debug.Log("ActionGameSaveResult: " + result.Message);

		
		if(result.isSuccess) {
			SA_StatusBar.text = "Games Saved: " + result.Snapshot.meta.Title;
		} else {
			SA_StatusBar.text = "Games Save Failed";
		}

		
		
		// The status bar text set above is also the dialog's message.
		AndroidMessage.Create("Game Save Result", SA_StatusBar.text);
	}

	private void OnCloudDataReceivedAction (iCloudData data) {
		
		iCloudManager.OnCloudDataReceivedAction -= OnCloudDataReceivedAction;


		// Empty data is ignored: nothing is stored and no CloudDataLoad message is sent.
		if(!data.IsEmpty) {
			//show success alert.
			IOSNativePopUpManager.showMessage(data.key, data.stringValue);
			PlayerPrefs.SetString(objKey, data.stringValue);
			// DontRequireReceiver means a MessageTarget without a CloudDataLoad method raises no
			// error.
			MessageTarget.SendMessage("CloudDataLoad", SendMessageOptions.DontRequireReceiver);
		}
		
	}
	private void ActionAvailableGameSavesLoaded(GooglePlayResult res)
	{
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;
		
		if(res.IsSucceeded)
		{
			// Every save whose title equals objKey overwrites the stored value, so with duplicate
			// titles the last one listed wins.
			foreach(GP_SnapshotMeta meta in GooglePlaySavedGamesManager.Instance.AvailableGameSaves)  {
				Debug.Log("Meta.Title: " + meta.Title);
				Debug.Log("Meta.Description: " + meta.Description);
				Debug.Log("Meta.CoverImageUrl): " + meta.CoverImageUrl);
				Debug.Log("Meta.LastModifiedTimestamp: " + meta.LastModifiedTimestamp);
				
				if(meta.Title == objKey) {
					PlayerPrefs.SetString(objKey, meta.Description);
					MessageTarget.SendMessage("CloudDataLoad", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}


	public void put(string key, string value)
	{
		if(isIOS) {
			ISN_Singleton<iCloudManager>.Instance.setString(key, value);
		}
		else {
				// On Android the key becomes the snapshot title and the value its description, the
				// fields get reads back. Each put subscribes anew; the handler answers once.
				GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
				GooglePlaySavedGamesManager.Instance.CreateNewSnapshot (key, value, null, string.Empty, 0L);
		}
	}

	public void get(string key)
	{
		// Set before either request starts, because the handlers read objKey when the results
		// arrive.
		objKey = key;
		if( isIOS) {
				iCloudManager.OnCloudDataReceivedAction += OnCloudDataReceivedAction;
				iCloudManager.instance.requestDataForKey(key);
		}
		else {
			GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
			GooglePlaySavedGamesManager.Instance.LoadAvailableSavedGames();
		}
	}
}
