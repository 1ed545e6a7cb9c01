/*
 * Checks the skin and quantum shop: skin ownership kept in PlayerPrefs under keys "0", "1", "2",
 * the equipped skin under "Material", the balance under "QuantumCount", and purchases going
 * through Donate and OpenIAB. Tests seed keys, load the menu, then read shop items, colors and log
 * output captured with Output.
 */
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Game
{
	Shop Shop { get { return Get<Shop>("Shop"); } }

	[Fact]
	public void StartRegistersSkinsKeepsTheFirstBoughtAndMarksTheEquippedOne()
	{
		// Shop items are zero-based, while their Skin and SkinPrice objects and ItemBuy's argument
		// are one-based; Start marks skin 0 as owned and writes "F" for unowned ones.
		PlayerPrefs.SetString("1", "T");
		PlayerPrefs.SetInt("Material", 1);
		Load(Scenes.Menu);
		Assert.Equal("T", PlayerPrefs.GetString("0"));
		Assert.Equal("F", PlayerPrefs.GetString("2"));
		Assert.True(Shop.shopItems[1].Sold && Shop.shopItems[1].Equiped);
		Assert.True(Shop.shopItems[1].IndlLbl.activeSelf);
		Assert.False(Shop.shopItems[0].IndlLbl.activeSelf);
		Assert.Equal(Shop.ShopItemHighLight, Get<Image>("Skin2").color);
		Assert.Equal(Shop.LockItemCol, Get<Image>("Skin3").color);
		Assert.Null(GameObject.Find("SkinPrice2"));
		Assert.NotNull(GameObject.Find("SkinPrice3"));
	}

	[Fact]
	public void BuyingASkinChargesItAndBuyingItAgainEquipsIt()
	{
		PlayerPrefs.SetInt("QuantumCount", 350);
		Load(Scenes.Menu);
		// Buying item 3 from 350 leaves 50, so it costs 300; a second call on the owned skin
		// equips it without charging and moves the indicator.
		Shop.ItemBuy(3);
		Host.Frame(0.02f);
		Assert.Equal(50, PlayerPrefs.GetInt("QuantumCount"));
		Assert.Equal("T", PlayerPrefs.GetString("2"));
		Assert.True(Shop.shopItems[2].Sold);
		Assert.Null(GameObject.Find("SkinPrice3"));
		Assert.Equal(Color.white, Get<Image>("Skin3").color);
		Assert.False(Shop.shopItems[2].Equiped);
		Shop.ItemBuy(3);
		Assert.Equal(50, PlayerPrefs.GetInt("QuantumCount"));
		Assert.Equal(2, PlayerPrefs.GetInt("Material"));
		Assert.True(Shop.shopItems[2].Equiped && Shop.shopItems[2].IndlLbl.activeSelf);
		Assert.False(Shop.shopItems[0].IndlLbl.activeSelf);
	}

	[Fact]
	public void TooFewQuantaRaiseTheErrorWhichFadesInAndOut()
	{
		PlayerPrefs.SetInt("QuantumCount", 50);
		Load(Scenes.Menu);
		// With 50 quanta item 2 is refused: nothing is saved and the error sound plays.
		Shop.ItemBuy(2);
		Assert.Equal(50, PlayerPrefs.GetInt("QuantumCount"));
		Assert.Equal("F", PlayerPrefs.GetString("1"));
		Assert.Contains(Shop.error, Host.Sounds);
		// Over 110 frames of 0.02 s the error text fades fully in, then out below zero alpha, and
		// the error flag clears.
		float most = 0;
		for (int i = 0; i < 110; i++)
		{
			Host.Frame(0.02f);
			most = System.Math.Max(most, Get<Text>("ErrorText").color.a);
		}
		Assert.True(most >= 1);
		Assert.True(Get<Text>("ErrorText").color.a < 0);
		Assert.False(Shop.ErrMess);
	}

	[Fact]
	public void ListsSwitchTheTwoPanels()
	{
		Load(Scenes.Menu);
		Shop.QuantmusList();
		Assert.True(GameObject.Find("SkinsShop") == null && GameObject.Find("QuantumsShop") != null);
		Shop.SkinsList();
		Assert.True(GameObject.Find("SkinsShop") != null && GameObject.Find("QuantumsShop") == null);
	}

	[Fact]
	public void TheQuantaSliderSnapsToAPack()
	{
		Load(Scenes.Menu);
		// Each value snaps to the nearest multiple of 25, for example 40 to 50 and 30 to 25, and
		// the label shows that pack's size.
		float[] values = { 10, 30, 40, 70, 90 };
		float[] snapped = { 0, 25, 50, 75, 100 };
		string[] shown = { "0", "512", "1024", "2048", "4096" };
		for (int i = 0; i < values.Length; i++)
		{
			Shop.QuantumBuySlider.value = values[i];
			Host.Frame(0.02f);
			Assert.Equal(snapped[i], Shop.QuantumBuySlider.value);
			Assert.Equal(shown[i], Shown("QuantumBuyLbl"));
		}
	}

	[Fact]
	public void BuyingQuantaAsksBillingWhichAnswersUnpaid()
	{
		PlayerPrefs.SetInt("QuantumCount", 7);
		string said = Output(() => Load(Scenes.Menu));
		Assert.Contains("billing started for " + OpenIAB_Android.STORE_GOOGLE, said);
		// Slider 50 selects the 1024 pack; billing answers unpaid, so the balance stays 7 and no
		// shop error is raised.
		Shop.QuantumBuySlider.value = 50;
		said = Output(() => Get<Donate>("Donate").Buy());
		Assert.Contains("purchase of " + OpenIAB_Android.STORE_GOOGLE + ":" + Donate.SKU_qn1024 + " not paid", said);
		Host.Run(0.5f);
		Assert.Equal(7, PlayerPrefs.GetInt("QuantumCount"));
		Assert.False(Shop.ErrMess);
	}

	[Fact]
	public void BuyingNoPackRaisesTheShopsError()
	{
		Load(Scenes.Menu);
		// With the slider at its loaded value no pack is chosen, so Buy raises the shop error.
		Get<Donate>("Donate").Buy();
		Assert.True(Shop.ErrMess);
	}

	[Fact]
	public void APaidPurchaseAddsItsQuantaAndIsConsumed()
	{
		PlayerPrefs.SetInt("QuantumCount", 7);
		Load(Scenes.Menu);
		// A paid purchase adds its pack, 7 + 2048 = 2055, and is consumed; an unknown SKU changes
		// nothing.
		string said = Output(() => OpenIABEventManager.ReportPurchaseSucceeded(new Purchase { Sku = Donate.SKU_qn2048 }));
		Assert.Equal(2055, PlayerPrefs.GetInt("QuantumCount"));
		Assert.Contains("consumed " + Donate.SKU_qn2048, said);
		OpenIABEventManager.ReportPurchaseSucceeded(new Purchase { Sku = "other" });
		Assert.Equal(2055, PlayerPrefs.GetInt("QuantumCount"));
	}
}
