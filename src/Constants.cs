using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// These are const, so their values are compiled into every caller; assemblies built against them
/// need rebuilding after a change.
/// </summary>
public static class Constants  {
	public const int ADVERTISEMENT_COIN_BONUS = 10;  // Constant value for Advertisement Bonus coin amount.
	public const float COIN_COUNT_ANIMATION_SPEED = 0.1f; // the speed coin count show on label 
	public const float LINE_FALL_SPEED = 2.5f; // The rate that vertical character moves down
	public const float CHARACTER_RIGIDBODY_MASS =20; // The mass of RigidBody of Character
	public const float CAMERA_INITIAL_FALL_SPEED = 8; // The rate that playing area moves down when a new line aligned
	public const float CAMERA_FALL_ACCELERATION = 0.1f; // Acceleration of playing area. The final value 
														// would have been CAMERA_INITIAL_FALL_SPEED + Block Count / CAMERA_FALL_ACCELERATION
	public const string appleId = "YOUR_APPLE_APP_ID"; // The APPLE ID of iOS App that would be used in popup.
	public const string androidId = "YOUR_ANDROID_APP_ID"; // The ANDROID ID int(diqit value) of Android App that would be used in popup.
	public const string androidAppUrl = "market://details?id=" + "com.GarneVo.Stack+"; //Android App's store url, it is used to switch Google Play Store on the android device.
	public const string iphoneAppUrl = "itms-apps://itunes.apple.com/app/stack+/idYOUR_APPLE_APP_ID"+"??ls=1&mt=8" ;//The iPhone App's store url that would be used in public link.
	public const float outOfSceneRight = 3.4f; // The value of horizontal point that vertical character passes near.
	public const float outOfSceneLeft = -3f; // The value of horizontal point that vertical character passes near.
	public const int SuccessCount =8; // this amount value of blocks can be left that mean stopped exactly could be success bonus.

	/// <summary>
	/// Shared by the back-key quit dialogs in the splash and game scenes.
	/// </summary>
	public const string QUIT_POP_UP_TITLE = "Leaving Game";
	public const string QUIT_POP_UP_MESSAGE = "Do you want to quit?";

}
