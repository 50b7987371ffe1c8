/// <summary>
/// Permission state codes: zero means granted, minus one means denied.
/// </summary>
public enum AN_PermissionState {
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1
}
