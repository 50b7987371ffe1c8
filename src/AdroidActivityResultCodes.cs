/*
 * Activity result codes: OK is minus one, canceled zero, first user one.
 */
using UnityEngine;

public enum AdroidActivityResultCodes {
	RESULT_OK 			=-1,
	RESULT_CANCELED		= 0,
	RESULT_FIRST_USER	= 1
}
