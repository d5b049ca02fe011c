/// <summary>
/// The app's settings that the menu reads for the store page, the feedback mail and the invite.
/// </summary>
public class AdNetworkID_Android {
	public const string PACKAGE_NAME = "com.example.airstuntsflyingsimulator";
	public const string EMAIL_SUBJECT = "Police Bus Prisoner Transport";
	public const string EMAIL_VERSION = "1.0";
}
