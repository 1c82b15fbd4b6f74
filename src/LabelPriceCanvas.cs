/*
 * Shows a product's localized price on a uGUI Text. Start caches the Text and maps the first set
 * category flag to a product index from 0 to 7. PriceParser runs every frame and shows the price
 * while the shop singleton exists and the device has a network.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelPriceCanvas : MonoBehaviour {

	public GameObject noNet;

	Text price;

	[Header("Price Catergroy")]
	public bool noads;
	public bool energy;
	public bool fullpack;
	public bool traceur1;
	public bool traceur2;
	public bool traceur3;
	public bool traceur4;
	public bool traceur5;

	int iapNumber;

	void Start(){
		price = GetComponent<Text> ();
		if (noads) {
			iapNumber = 0;
		}
		else if (energy){
			iapNumber = 1;
		}
		else if (fullpack){
			iapNumber = 2;
		}
		else if (traceur1){
			iapNumber = 3;
		}
		else if (traceur2){
			iapNumber = 4;
		}
		else if (traceur3){
			iapNumber = 5;
		}
		else if (traceur4){
			iapNumber = 6;
		}
		else if (traceur5){
			iapNumber = 7;
		}
	}

	void Update () {
		PriceParser ();
	}

	void PriceParser(){
		// A missing shop instance is handled like no network, so the noNet object covers the price
		// until the shop exists.
		if (UnityIAPShop.Instance) {
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			noNet.SetActive(false);
			price.enabled = true;
			price.text = UnityIAPShop.Instance.GetNonConsumableData (iapNumber).metadata.localizedPriceString;
		}
		else {
			noNet.SetActive(true);
			price.enabled = false;
		}
	} else {
			noNet.SetActive(true);
			price.enabled = false;
		}
	}
}
