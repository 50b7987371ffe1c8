/*
 * Start stores a first-run timestamp under the PlayerPrefs key RatePopUp and, once more than seven
 * days have passed, resets it and calls initializeRatePopUp. The popup only opens while the Rate
 * key is still Remind, its default. OnRateButtonClick and the popup's close handler write the
 * answer to Rate, so Rated or Declined stop later popups.
 */
using UnityEngine;
using System;

public class RatingMgr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString("RatePopUp", "Start").Equals("Start")){
			PlayerPrefs.SetString ("RatePopUp", DateTime.Now.ToBinary().ToString());
		}
		DateTime currentDate = System.DateTime.Now;
		// The stored value is DateTime.ToBinary written as text, so it is parsed back with
		// Convert.ToInt64 and FromBinary.
		DateTime oldDate = DateTime.FromBinary(Convert.ToInt64 (PlayerPrefs.GetString ("RatePopUp", DateTime.Now.ToBinary().ToString())));

		TimeSpan differenceDate = currentDate.Subtract(oldDate);
		// Days counts whole days, so 7 days 23 hours shows nothing; at least eight full days are
		// needed.
		if(differenceDate.Days > 7){
			PlayerPrefs.SetString ("RatePopUp", DateTime.Now.ToBinary().ToString());
			initializeRatePopUp();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

    //---------------RATING POPUP MANAGEMENT---------------------

    public void OnRateButtonClick()
    {
        Application.OpenURL(Constants.androidAppUrl);
        PlayerPrefs.SetString("Rate", "Rated");
    }
    public void initializeRatePopUp()
	{
		if (PlayerPrefs.GetString ("Rate", "Remind").Equals ("Remind")) {
			PlayerPrefs.SetString ("RatePopUp", DateTime.Now.ToBinary().ToString());
			MobileNativeRateUs rateUsPopup = new MobileNativeRateUs ("Like this game?", "Please rate to support future updates!");
			rateUsPopup.SetAppleId(Constants.appleId);
			rateUsPopup.SetAndroidAppUrl(Constants.androidId);
			rateUsPopup.Start();
			rateUsPopup.OnComplete += OnRatePopUpClose;
				
		}
	}

	/// <summary>
	/// Results with no case here, such as CLOSED, leave Rate unchanged, so the popup can return.
	/// </summary>
	void OnRatePopUpClose ( MNDialogResult result ){
		switch(result){
		case MNDialogResult.RATED:
				
			PlayerPrefs.SetString ("Rate","Rated");
			Debug.Log ("Rate Option picked");
			break;
		case MNDialogResult.REMIND:
			PlayerPrefs.SetString ("Rate","Remind");
			Debug.Log ("Remind Option picked");
			break;
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetString ("Rate","Declined");
			Debug.Log ("Declined Option picked");

			break;
		}
	}
}
