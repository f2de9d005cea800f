/*
 * Describes the in-app store catalog handed to Soomla: each good pairs a name, description and
 * item id with a market product id and price. Most goods are lifetime unlocks, while respawn lives
 * are consumable, sold singly or in packs that credit the single good. GetGoods returns all
 * fourteen goods, and the currency, currency-pack and category lists are empty.
 */
using UnityEngine;
using Soomla.Store;
public class PurcharableItems : IStoreAssets
{
	/// <summary>
	/// Product ids sent to the platform store through PurchaseWithMarket; the item ids given to the
	/// goods below are separate values.
	/// </summary>
	public const string BASIC_PLANES_ID = "planes_common";
	public const string BASIC_MISSIONS_ID = "basic_missions";
	public const string BONUS_MISSIONS_ID = "bonus_missions";
    
	public const string SKINS_HALBERSTADT_ID = "skins_halberstadt";
	public const string SKINS_FOKKERD8_ID    = "skins_fokkerd8";
	public const string SKINS_PFALZ_ID       = "skins_pfalz";
	public const string SKINS_ALBATROS_ID    = "skins_albatros";
	public const string SKINS_FOKKER_ID      = "skins_fokker";
	public const string SKINS_NIUEPORT_ID    = "skins_nieuport";

    public const string RESPAWN_LIVES_ID = "respawn_lives";
    public const string RESPAWN_LIVES_PACK3_ID = "respawn_lives_pack3";
    public const string RESPAWN_LIVES_PACK8_ID = "respawn_lives_pack8";
    
    public const string MEGA_PACK_ID = "mega_pack";

    public const string CUSTOM_PORTRAIT_ID = "custom_portrait";

	/// <summary>
	/// A LifetimeVG is bought once and then stays owned, which fits unlocks such as plane sets,
	/// mission sets and skins.
	/// </summary>
	public static VirtualGood BASIC_PLANES = new LifetimeVG(
		"Basic Planes", // name
		"Basic Planes", // description
		"BasicPlanes", // item id
		new PurchaseWithMarket(BASIC_PLANES_ID, 0.99f)
		);

	public static VirtualGood BASIC_MISSIONS = new LifetimeVG(
		"Basic missions", // name
		"Basic missions", // description
		"BasicMissions", // item id
        new PurchaseWithMarket(BASIC_MISSIONS_ID, 1.99f)
		);
    
    public static VirtualGood BONUS_MISSIONS = new LifetimeVG(
		"Bonus missions", // name
		"Bonus missions", // description
		"BonusMissions", // item id
        new PurchaseWithMarket(BONUS_MISSIONS_ID, 0.99f)
		);
	
	public static VirtualGood SKINS_HALBERSTADT = new LifetimeVG(
		"Skins for Halberstatd", // name
		"Skins for Halberstatd", // description
		"SkinsHalberstadt", // item id
        new PurchaseWithMarket(SKINS_HALBERSTADT_ID,    0.99f)
		);
    
    public static VirtualGood SKINS_FOKKERD8 = new LifetimeVG(
		"Skins for Fokker D8", // name
		"Skins for Fokker D8", // description
		"SkinsFokkerD8", // item id
        new PurchaseWithMarket(SKINS_FOKKERD8_ID, 0.99f)
		);
    
    public static VirtualGood SKINS_PFALZ = new LifetimeVG(
		"Skins for Pfalz", // name
		"Skins for Pfalz", // description
		"SkinsPfalz", // item id
        new PurchaseWithMarket(SKINS_PFALZ_ID, 0.99f)
		);
	
	public static VirtualGood SKINS_ALBATROS = new LifetimeVG(
		"Skins for Albatros", // name
		"Skins for Albatros", // description
		"SkinsAlbatros", // item id
        new PurchaseWithMarket(SKINS_ALBATROS_ID, 0.99f)
		);
    
    public static VirtualGood SKINS_FOKKER = new LifetimeVG(
		"Skins for Fokker", // name
		"Skins for Fokker", // description
		"SkinsFokker", // item id
        new PurchaseWithMarket(SKINS_FOKKER_ID, 0.99f)
		);

    public static VirtualGood SKINS_NIEUPORT = new LifetimeVG(
		"Skins for Nieuport", // name
		"Skins for Nieuport", // description
		"SkinsNieuport", // item id
        new PurchaseWithMarket(SKINS_NIUEPORT_ID, 0.99f)
		);

    /// <summary>
    /// A SingleUseVG can be bought repeatedly, and its balance drops as units are used; here each
    /// unit costs 0.10.
    /// </summary>
    public static VirtualGood RESPAWN_LIVES = new SingleUseVG(
        "Respawn lives",
        "Respawn lives",
        "RespawnLives",
        new PurchaseWithMarket(RESPAWN_LIVES_ID, 0.10f));

    /// <summary>
    /// The first argument must equal the item id of RESPAWN_LIVES, so buying this pack adds 4 to
    /// that good's balance: 0.30 for 4 is 0.075 per life against 0.10 singly.
    /// </summary>
    public static VirtualGood RESPAWN_LIVES_PACK3 = new SingleUsePackVG(
        "RespawnLives", //gooditem id of associated good
        4, // 3+1
        "Respawn lives pack 3", // name
        "Respawn lives pack 3", // description
        "RespawnLivesPack3", // item id
        new PurchaseWithMarket(RESPAWN_LIVES_PACK3_ID, 0.30f));

    /// <summary>
    /// Adds 10 RespawnLives for 0.6, which is 0.06 per life.
    /// </summary>
    public static VirtualGood RESPAWN_LIVES_PACK8 = new SingleUsePackVG(
        "RespawnLives", //gooditem id of associated good
        10, // 8+2
        "Respawn lives pack 8", // name
        "Respawn lives pack 8", // description
        "RespawnLivesPack8", // item id
        new PurchaseWithMarket(RESPAWN_LIVES_PACK8_ID, 0.6f));

    public static VirtualGood CUSTOM_PORTRAIT = new LifetimeVG(
        "Custom Portrait", // name
        "Custom Portrait", // description
        "CustomPortrait", // item id
        new PurchaseWithMarket(CUSTOM_PORTRAIT_ID, 0.99f));

    public static VirtualGood MEGA_PACK = new LifetimeVG(
        "Mega Pack", // name
        "Mega Pack", // description
        "MegaPack", // item id
        new PurchaseWithMarket(MEGA_PACK_ID, 9.99f));

    public int GetVersion()
    {
        return 0;
    }
    
	/// <summary>
	/// With no virtual currencies, every good is bought with real money through the market.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{};
	}

	public VirtualGood[] GetGoods() {
		// A new array is built on each call, but it holds the same static good objects; a good
		// left out of this list is not part of the catalog.
		return new VirtualGood[] 
        { 
            BASIC_PLANES,
            BASIC_MISSIONS,
            BONUS_MISSIONS,
            SKINS_HALBERSTADT,
            SKINS_PFALZ,
            SKINS_ALBATROS,
            SKINS_FOKKER,
            SKINS_FOKKERD8,
            SKINS_NIEUPORT,
            RESPAWN_LIVES,
            RESPAWN_LIVES_PACK3,
            RESPAWN_LIVES_PACK8,
            CUSTOM_PORTRAIT,
            MEGA_PACK
        };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[]{};
	}
}
