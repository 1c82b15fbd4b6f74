/*
 * Shows the store's localized price for one product on an NGUI label, or a no-network texture
 * instead. Start picks the product index from the category flags. Update checks reachability again
 * every frame and switches the label, the noNet texture and the optional stroke texture together.
 */
using UnityEngine;

public class LabelPrice : MonoBehaviour {
	
	public UITexture noNet;
	public UITexture stroke;

	[Header("Price Catergroy")]
	public bool noads;
	public bool energy;
	public bool fullpack;

	int iapNumber;

	[Header("Custom Price")]
	public bool CustomePrice;
	public float factor;

	/// <summary>
	/// The first true flag wins, in the order noads, energy, fullpack, giving 0, 1 or 2. With no
	/// flag set, iapNumber keeps its default of 0.
	/// </summary>
	void Start(){
		if (noads) {
			iapNumber = 0;
		} else if (energy) {
			iapNumber = 1;
		} else if (fullpack) {
			iapNumber = 2;
		}

	}

	void Update () {
		// Both settings of CustomePrice take the same path: a carrier or local network shows the
		// price, and anything else shows noNet.
		if (!CustomePrice) {
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
				Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				noNet.enabled = false;
				gameObject.GetComponent<UILabel>().enabled = true;
				gameObject.GetComponent<UILabel> ().text = UnityIAPShop.Instance.GetNonConsumableData (iapNumber).metadata.localizedPriceString;
				if (stroke) {
					stroke.enabled = true;
				}
			}
			else {
				noNet.enabled = true;
				gameObject.GetComponent<UILabel>().enabled = false;
				if (stroke) {
					stroke.enabled = false;
				}
			}
		}
		else {
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
				Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				noNet.enabled = false;
				gameObject.GetComponent<UILabel>().enabled = true;
				gameObject.GetComponent<UILabel> ().text = UnityIAPShop.Instance.GetNonConsumableData (iapNumber).metadata.localizedPriceString;
				if (stroke) {
					stroke.enabled = true;
				}
			}
			else {
				noNet.enabled = true;
				gameObject.GetComponent<UILabel>().enabled = false;
				if (stroke) {
					stroke.enabled = false;
				}
			}
		}

	}
}
