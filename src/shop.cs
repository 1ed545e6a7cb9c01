/*
 * Runs a skin shop and a quantum-amount selector, keeping its state in PlayerPrefs. Start
 * registers one key per skin, named by its array index, holding "T" when bought and "F" otherwise.
 * It then colours the buttons and marks the skin whose index is stored under "Material". Buttons
 * call ItemBuy, which either equips a bought skin or spends "QuantumCount" on an unbought one. A
 * failed purchase sets ErrMess, which Update turns into a fading error message. LateUpdate snaps
 * the quantum slider to five steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class Shop : MonoBehaviour {

	[Serializable]
	public class Quantums {
		public GameObject BtnBody;
		public Slider QSlider;
		public Text QCount;
		public Text HowMuchLbl;
		public Button buyBtn;
	}
	[Serializable]
	public class ShopItems {
		public GameObject BtnBody;
		public GameObject IndlLbl;
		public GameObject PriceLbl;
		public int price;
		public Text Name;
		public bool Sold;
		public bool Equiped;
	}

	public Quantums[] QuantumItems;
	public ShopItems[] shopItems;
	public bool[] items;
	public GameObject SkinsShop;
	public GameObject QuantumsShop;
	public Image ErrorImg;
	public Text ErrorText;
	public Color ShopItemHighLight;
	public Color LockItemCol;
	public Text QuantumBuyLbl;
	public Slider QuantumBuySlider;
	public float offsetX;
	public int CurLevel;

	public bool ErrMess;
	public AudioClip buy;
	public AudioClip click;
	public AudioClip error;

	void Start() {
		PlayerPrefs.SetString ("0", "T"); 								//первый купленный и установленный скин. Вообще не продается
		for (int j = 0; j < shopItems.Length; j++) {
			shopItems[j].IndlLbl.SetActive(false);
			// The key is the index as a string, so skin 3 uses key "3".
			if (PlayerPrefs.GetString(j.ToString()) == "T"){			//если диск уже куплен
				shopItems[j].Sold = true;
				shopItems[j].BtnBody.GetComponent<Image>().color = Color.white;
				Destroy(shopItems[j].PriceLbl);
			} else {										//если диск не куплен
				if (PlayerPrefs.HasKey(j.ToString())){		//и если есть его регистрация (т.е. диск уже запущен)
					shopItems[j].BtnBody.GetComponent<Image>().color = LockItemCol;
				} else {									
					shopItems[j].BtnBody.GetComponent<Image>().color = LockItemCol;
					// Writing "F" here is what lets ItemBuy's check for "F" pass on a skin that
					// was never seen before.
					PlayerPrefs.SetString(j.ToString(), "F");				//регистрируем диск и записываем его как не купленый
				}
			}
		}

		// GetInt gives 0 when "Material" is missing, so skin 0 is equipped by default. The stored
		// index must be below shopItems.Length.
		int curPoz = PlayerPrefs.GetInt ("Material");
		for (int i = 0; i < shopItems.Length; i++){		// сначала ничего не равно
			shopItems[i].Equiped = false;
		}
		shopItems[curPoz].IndlLbl.SetActive(true);
		shopItems[curPoz].Equiped = true;
		shopItems[curPoz].BtnBody.GetComponent<Image>().color = ShopItemHighLight;
	}

	void Update () {

		// Once the text reaches full alpha, ErrMess clears, so the message fades in over about a
		// second and then fades straight back out.
		if (ErrorText.color.a >= 1.0f) {
			ErrMess = false;
		}
		if (ErrMess) {
			if (ErrorText.color.a < 1.0f) {
				Color tempColor = ErrorImg.color;
				tempColor.a += Time.deltaTime ;
				ErrorImg.color = tempColor;
				
				Color tempColor2 = ErrorText.color;
				tempColor2.a += Time.deltaTime ;
				ErrorText.color = tempColor2;
			}
		} else {
			if (ErrorText.color.a >= 0f) {
				Color tempColor = ErrorImg.color;
				tempColor.a -= Time.deltaTime;
				ErrorImg.color = tempColor;

				Color tempColor2 = ErrorText.color;
				tempColor2.a -= Time.deltaTime;
				ErrorText.color = tempColor2;					
			} else {
				ErrMess = false;
			}
		}

	}

	void LateUpdate() {
		
		//QuantumBuy
		if (QuantumBuySlider.value < 12.5f) {
			QuantumBuyLbl.text = "0";
			QuantumBuySlider.value = 0f;
		} else if (QuantumBuySlider.value >= 12.5f 
		           && QuantumBuySlider.value < 37.5f) {
			QuantumBuyLbl.text = "512"; 
			QuantumBuySlider.value = 25f;
		} else if (QuantumBuySlider.value >= 37.5f 
		           && QuantumBuySlider.value < 62.5f) {
			QuantumBuyLbl.text = "1024";
			QuantumBuySlider.value = 50f;
		} else if (QuantumBuySlider.value >= 62.5f 
		           && QuantumBuySlider.value < 87.5f) {
			QuantumBuyLbl.text = "2048";
			QuantumBuySlider.value = 75f;
		} else if (QuantumBuySlider.value > 87.5f) {
			QuantumBuyLbl.text = "4096";
			QuantumBuySlider.value = 100f;
		}
					//QuantumBuy


	}

	public void QuantmusList() {
		SkinsShop.active = false;
		QuantumsShop.active = true;
		GetComponent<AudioSource>().PlayOneShot(click);
	}

	public void SkinsList() {
		SkinsShop.active = true;
		QuantumsShop.active = false;
		GetComponent<AudioSource>().PlayOneShot(click);
	}

	/// <summary>
	/// num is 1-based: button 1 maps to shopItems[0] and key "0".
	/// </summary>
	public void ItemBuy(int num) {
		int QuantumC = PlayerPrefs.GetInt ("QuantumCount");  
		
		//Проверка. Денег хватает?
		if (QuantumC < shopItems [num - 1].price) {
			if(PlayerPrefs.GetString((num-1).ToString()) == "F"){
				ErrMess = true;
				GetComponent<AudioSource>().PlayOneShot(error);
				return;
			}
		}
		
		//проверка. Диск куплен?
		if (shopItems [num - 1].Sold) {
			// Every button is reset first: bought skins turn white and unbought ones take
			// LockItemCol. Only then is the chosen one marked and its index saved.
			for(int i = 0; i < shopItems.Length ; i ++){				// сначала ничего не равно
				shopItems[i].Equiped = false;						//инструкция для показа маркера
				shopItems[i].IndlLbl.SetActive(false);
				shopItems[i].BtnBody.GetComponent<Image>().color = Color.white;
				if (!shopItems[i].Sold){
					shopItems[i].BtnBody.GetComponent<Image>().color = LockItemCol;
				}
			}
			shopItems [num - 1].Equiped = true;										//инструкция для показа маркера
			shopItems [num - 1].IndlLbl.SetActive(true);
			PlayerPrefs.SetInt ("Material", (num - 1));
			GetComponent<AudioSource>().PlayOneShot(click);
		} else {
			//if денег хватает
			if (QuantumC >= shopItems [num - 1].price) {
				if(PlayerPrefs.GetString((num-1).ToString()) == "F"){		//if диск не куплен
					QuantumC -= shopItems [num - 1].price;
					PlayerPrefs.SetInt ("QuantumCount", QuantumC);
					
					Destroy (shopItems [num - 1].PriceLbl);
					PlayerPrefs.SetString((num-1).ToString(), "T");
					GetComponent<AudioSource>().PlayOneShot(buy);
					shopItems [num - 1].BtnBody.GetComponent<Image>().color =  Color.white;
					shopItems [num - 1].Sold = true;
				}
			}
		}
	}

	/// <summary>
	/// Equiping has an empty body.
	/// </summary>
	public void Equiping(int num) {
		
	}
	
	
}
