/// <summary>
/// Play services status codes; values skip around, with SERVICE_UPDATING at 18 and SERVICE_INVALID
/// at 9.
/// </summary>
public enum GP_PlayServicesStatus {
	SUCCESS                          = 0,
	SERVICE_MISSING                  = 1,
	SERVICE_UPDATING                 = 18,
	SERVICE_VERSION_UPDATE_REQUIRED  = 2,
	SERVICE_DISABLED                 = 3,
	SERVICE_INVALID                  = 9
}
