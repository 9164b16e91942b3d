// Stands in for the device's local notifications plug-in: there is no device, so nothing is set.
public static class Notifications
{
	public static void Set() { }
}
