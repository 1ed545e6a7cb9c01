/*
 * Sells quanta packs through OpenIAB on Google Play. Start maps the four SKUs and starts the
 * store, and Buy picks a SKU from the slider. The success handler adds the matching amount to the
 * QuantumCount PlayerPrefs total and consumes the purchase.
 */
using UnityEngine;
using OnePF;
using UnityEngine.UI;

public class Donate : MonoBehaviour {
	public const string SKU_qn512 = "512_quanta";
	public const string SKU_qn1024 = "1024_quanta";
	public const string SKU_qn2048 = "2048_quanta";
	public const string SKU_qn4096 = "4096_quanta";
	public const string googleKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	public Slider QuantumBuySlider;
	public AudioClip buy, error;

	// Use this for initialization
	void Start () {
		// Map SKUs
		OpenIAB.mapSku(SKU_qn512, OpenIAB_Android.STORE_GOOGLE, SKU_qn512);
		OpenIAB.mapSku(SKU_qn1024, OpenIAB_Android.STORE_GOOGLE, SKU_qn1024);
		OpenIAB.mapSku(SKU_qn2048, OpenIAB_Android.STORE_GOOGLE, SKU_qn2048);
		OpenIAB.mapSku(SKU_qn4096, OpenIAB_Android.STORE_GOOGLE, SKU_qn4096);

		Options options = new Options ();
		options.storeKeys.Add (OpenIAB_Android.STORE_GOOGLE, googleKey);
		OpenIAB.init (options);
	}

	void OnEnable () {
		// Subscribing here and unsubscribing in OnDisable means this object credits no purchase
		// that completes while it is disabled.
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceeded;
	}

	void OnDisable () {
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
	}

	private void OnPurchaseSucceeded (Purchase purchase) {
		int amount = QuantaForSku (purchase.Sku);
		// An unknown SKU returns before anything is credited or consumed.
		if (amount <= 0) {
			return;
		}
		int Quantums = PlayerPrefs.GetInt ("QuantumCount");
		Quantums += amount;
		PlayerPrefs.SetInt ("QuantumCount", Quantums);
		GetComponent<AudioSource> ().PlayOneShot (buy);
		// The product is consumed only after the new total has been stored.
		OpenIAB.consumeProduct (purchase);
	}

	private int QuantaForSku (string sku) {
		switch (sku) {
		case SKU_qn512: return 512;
		case SKU_qn1024: return 1024;
		case SKU_qn2048: return 2048;
		case SKU_qn4096: return 4096;
		default: return 0;
		}
	}

	public void Buy () {
		// The slider value is rounded, so only the stops 0, 25, 50, 75 and 100 act. For example,
		// 49.6 rounds to 50 and buys 1024_quanta, while 30 does nothing. Zero sets the Shop
		// object's error message and plays the error clip.
		switch (Mathf.RoundToInt(QuantumBuySlider.value)) {
		case 0:
				GameObject.Find ("Shop").GetComponent<Shop> ().ErrMess = true;
				GetComponent<AudioSource> ().PlayOneShot (error);
			break;
		case 25:
			OpenIAB.purchaseProduct (SKU_qn512, string.Empty);
			break;
		case 50:
			OpenIAB.purchaseProduct (SKU_qn1024, string.Empty);
			break;
		 case 75:
			OpenIAB.purchaseProduct (SKU_qn2048, string.Empty);
			break;
		 case 100:
			OpenIAB.purchaseProduct (SKU_qn4096, string.Empty);
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
