/*
 * Spawns a HUD object under HUDRoot that follows target, shows the localized merchant name as
 * yellow floating text and writes it into every child UILabel; destroyHUD blanks those labels and
 * createHUD refills them, and both need Start to have created hud first.
 */
using UnityEngine;

public class merchant_name : MonoBehaviour {
	public GameObject HUDprefab;
	private GameObject hud;
	HUDText mText;
	public string merchantName = "";
	public string GOidentifier = "";
	public Transform target;

	private void Start () {
		hud = NGUITools.AddChild(HUDRoot.go,HUDprefab);
		hud.GetComponent<UIFollowTarget>().target = target;
		hud.name = GOidentifier;

		mText = hud.GetComponentInChildren<HUDText>();
		mText.Add(Localization.instance.Get(this.merchantName),Color.yellow,0f);

		createHUD();
	}

	public void destroyHUD () {
		foreach (Transform field in hud.transform) {
			field.gameObject.GetComponent<UILabel>().text = "";
		}
	}
	public void createHUD () {
		foreach (Transform field in hud.transform) {
			field.gameObject.GetComponent<UILabel>().text = Localization.instance.Get(this.merchantName);
		}
	}
}
