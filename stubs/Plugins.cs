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
/// Analytics: events are kept in `events` and printed.
/// </summary>
public static class Apsalar {
	public static List<string> events = new List<string>();
	static Apsalar () {
		Host.OnReset += () => { events.Clear(); };
	}
	public static void SendEvent (string name) {
		events.Add(name);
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
/// Billing: answers unpaid. A purchase request is kept in `requests` and printed; nothing is granted.
/// </summary>
public static class AndroidPurchases {
	public static bool billingStarted;
	public static List<string> requests = new List<string>();
	static AndroidPurchases () {
		Host.OnReset += () => { billingStarted = false; requests.Clear(); };
	}
	public static void Load () {
		billingStarted = true;
	}
	public static void StopInAppBilling () {
		billingStarted = false;
	}
	public static void PurchaseItem (string item) {
		requests.Add(item);
		Host.Log("purchase request: " + item);
	}
}
