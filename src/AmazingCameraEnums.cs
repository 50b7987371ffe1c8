/// <summary>
/// Camera capture size choices, and JPG or PNG image formats.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}

public enum AndroidCameraImageFormat {
	JPG = 0,
	PNG = 1
}
