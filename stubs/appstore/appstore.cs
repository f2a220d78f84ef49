// A stand-in for the game's native App Store / device plugin "appstore", not the plugin itself.
// It answers every purchase unpaid (nothing gets bought) unless a test has called AnswerPaidForTest().
// The network state and OS version are this machine's; the host playing the device may set them.
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;

public static class appstore
{
	public static bool networkAvailable = NetworkInterface.GetIsNetworkAvailable();
	public static float osVersion = float.Parse(System.Environment.OSVersion.Version.Major + "." + System.Environment.OSVersion.Version.Minor, CultureInfo.InvariantCulture);

	static bool answerPaid;
	static readonly HashSet<string> bought = new HashSet<string>();

	// 0 when the network is there, else 1.
	public static int check_wifi()
	{
		return networkAvailable ? 0 : 1;
	}

	public static float device_version()
	{
		return osVersion;
	}

	// Buys a product; true when it is bought (now, or remembered from before).
	public static bool buy_product(string productId)
	{
		if (string.IsNullOrEmpty(productId)) return false;
		if (answerPaid) bought.Add(productId);
		return bought.Contains(productId);
	}

	public static bool product_bought(string productId)
	{
		return !string.IsNullOrEmpty(productId) && bought.Contains(productId);
	}

	// For tests only: purchases from now on are answered paid.
	public static void AnswerPaidForTest()
	{
		answerPaid = true;
	}

	// For tests only: forgets every purchase and answers unpaid again.
	public static void ResetForTest()
	{
		answerPaid = false;
		bought.Clear();
	}
}
