// Stand-in for the outside plug-ins: KGF map system and message list, Apsalar analytics, the ads and joystick plug-ins, Android billing.
using System.Collections.Generic;
using UnityEngine;

namespace KGFUtils.Settings {
	/// <summary>
	/// Only here so that the scripts' `using KGFUtils.Settings;` finds the namespace.
	/// </summary>
	public static class KGFSettingsPlaceholder {
	}
}

public class KGFMapSystem : MonoBehaviour {
	public bool minimapEnabled = true;
	public void SetMinimapEnabled (bool theEnable) {
		minimapEnabled = theEnable;
	}
}

public class KGFMessageList {
}

/// <summary>
/// Analytics: events are printed (and so kept in Host.Lines).
/// </summary>
public static class Apsalar {
	public static void SendEvent (string name) {
		Host.Log("Apsalar event: " + name);
	}
}

public class adsControl : MonoBehaviour {
	public bool shown;
	public void ShowAds () {
		shown = true;
		Host.Log("ads shown");
	}
	public void HideAds () {
		shown = false;
		Host.Log("ads hidden");
	}
}

public class JoystickCircle : MonoBehaviour {
}

public class JoystickCircleForWeb : MonoBehaviour {
}

/// <summary>
/// Billing: answers unpaid. A purchase request is printed (and so kept in Host.Lines); nothing is granted.
/// </summary>
public static class AndroidPurchases {
	public static void Load () {
	}
	public static void StopInAppBilling () {
	}
	public static void PurchaseItem (string item) {
		Host.Log("purchase request: " + item);
	}
}
