/*
 * Keeps the lobby's player state in process-wide statics: coin counters, plus nested static
 * classes that hold each skin's and weapon's ownership, selection, level, stats, ammo and prices.
 * Awake publishes the component as Instance and finds four HUD objects by name. ShowAllPlayerPrefs
 * and HideAllPlayerPrefs toggle those objects, and UpdatePlayerPrefs refills them. NewAccount
 * zeroes the coins and GameInfo stats and then calls ClearWeapoons, which restores the starter
 * loadout, clears rent counters and skin ownership, and refreshes the shop and main panel when
 * they exist. AddAllAmmo refills weapons from their Max and Const fields, and two methods exchange
 * the inventory with the server by RPC.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class LobbyInventory : MonoBehaviour
{
    #region Константы
    /// <summary>
    /// Constants are inlined at compile time into every place that reads them, so another assembly
    /// sees a changed value only after it is rebuilt.
    /// </summary>
    public const float DamageAddNextLevel = 0.025f;
    public const float FireRateAddNextLevel = 0.02f;
    public const float AccuracyAddNextLevel = 0.01f;

    /// <summary>
    /// Five ascending steps from 0.50 to 2; the Hard set below holds five values that run in
    /// descending order.
    /// </summary>
    public const float PriceUpdate1 = 0.50f;
    public const float PriceUpdate2 = 0.70f;
    public const float PriceUpdate3 = 1f;
    public const float PriceUpdate4 = 1.40f;
    public const float PriceUpdate5 = 2f;

    public const float PriceUpdate1Hard = 23.08f;
    public const float PriceUpdate2Hard = 18.75f;
    public const float PriceUpdate3Hard = 15f;
    public const float PriceUpdate4Hard = 12.50f;
    public const float PriceUpdate5Hard = 11.10f; 
    #endregion

    #region Глобальные Переменные

    /// <summary>
    /// Public instance fields like this one and the lists below are serialized by Unity and
    /// editable in the Inspector, unlike the static fields further down, which Unity does not
    /// serialize.
    /// </summary>
    public bool SaveGame;

    /// <summary>
    /// These lists are initialized here so they are not null on first use. SaveInventoryToServer
    /// has parameters with the same names and sends its arguments rather than these fields.
    /// </summary>
    public List<ushort> NumItem = new List<ushort>();
    public List<string> NameItem = new List<string>();
    public List<ushort> QuantityOfItems = new List<ushort>();

    public List<ushort> TempNumItem = new List<ushort>();
    public List<ushort> TempQuantityOfItems = new List<ushort>();

    /// <summary>
    /// These counters belong to the type and not to a component, so they outlive scene loads and
    /// are shared by every LobbyInventory. NewAccount zeroes SilverCoins and GoldCoins but leaves
    /// OldSilverCoins and LevelSilverCoins as they were.
    /// </summary>
    public static  int SilverCoins;
    public static int GoldCoins = 0;
    public static int OldSilverCoins;


    public static int LevelSilverCoins;


    #endregion

    #region Ссылки на игровые объекты сцены

    /// <summary>
    /// Filled by GameObject.Find in Awake and again in UpdatePlayerPrefs; a name not found leaves
    /// its field null, and the show and hide methods need all four to be set.
    /// </summary>
    GameObject NamePlayerText;
    GameObject NumGoldPlayerText;
    GameObject GoldImage;
    GameObject AddGoldButton;
    #endregion

    #region Свойства
    /// <summary>
    /// Assigned in Awake without checking for an existing value, so if several LobbyInventory
    /// components wake, Instance refers to the last one whose Awake ran.
    /// </summary>
    public static LobbyInventory Instance { get; private set; }
     
    #endregion

    #region Начальные параметры 
    void Awake()
    {
        Instance = this;

        // GameObject.Find only returns active objects, so these four must be active when Awake
        // runs for the fields to be filled.
        NamePlayerText = GameObject.Find("NamePlayerText");
        NumGoldPlayerText = GameObject.Find("NumGoldPlayerText");
        GoldImage = GameObject.Find("GoldPlayerImage");
        AddGoldButton = GameObject.Find("AddGoldButton");
    }
    #endregion

    #region Сбрасывает оружие до начального состояния

    /// <summary>
    /// Restores the starter loadout. MP5, Glok, Knife and Grenade end up bought, selected and at
    /// level 1. AK47, M14, UZI, Bazooka, Sniper, both shotguns, Beretta, DesertEagle, Hatchet,
    /// Katana and Karambit end up not bought, not selected and at level 0. AKSU and SWD lose
    /// ownership and selection but keep their Level, and the four Mod classes are not written here.
    /// </summary>
    public static void ClearWeapoons()
    { 
        LobbyInventory.MP5Shop.Selected = true;
        LobbyInventory.MP5Shop.Byed = true;
        LobbyInventory.MP5Shop.Level = 1;
         
        LobbyInventory.AK47Shop.Byed = false;
        LobbyInventory.AK47Shop.Selected = false;
        LobbyInventory.AKSUShop.Byed = false;
        LobbyInventory.AKSUShop.Selected = false;
        LobbyInventory.SWDShop.Byed = false;
        LobbyInventory.SWDShop.Selected = false;

        LobbyInventory.AK47Shop.Level = 0;

        LobbyInventory.M14Shop.Byed = false;
        LobbyInventory.M14Shop.Selected = false;
        LobbyInventory.M14Shop.Level = 0;

        LobbyInventory.UZIShop.Byed = false;
        LobbyInventory.UZIShop.Selected = false;
        LobbyInventory.UZIShop.Level = 0;

        LobbyInventory.BazookaShop.Byed = false;
        LobbyInventory.BazookaShop.Selected = false;
        LobbyInventory.BazookaShop.Level = 0;

        LobbyInventory.SniperShop.Byed = false;
        LobbyInventory.SniperShop.Selected = false;
        LobbyInventory.SniperShop.Level = 0;

        LobbyInventory.ShotgunShop.Byed = false;
        LobbyInventory.ShotgunShop.Selected = false;
        LobbyInventory.ShotgunShop.Level = 0;

        LobbyInventory.ShotgunCydeviaShop.Byed = false;
        LobbyInventory.ShotgunCydeviaShop.Selected = false;
        LobbyInventory.ShotgunCydeviaShop.Level = 0;

        LobbyInventory.BerettaShop.Byed = false;
        LobbyInventory.BerettaShop.Selected = false;
        LobbyInventory.BerettaShop.Level = 0;

        LobbyInventory.GlokShop.Byed = true;
        LobbyInventory.GlokShop.Selected = true;
        LobbyInventory.GlokShop.Level = 1;

        LobbyInventory.DesertEagleShop.Byed = false;
        LobbyInventory.DesertEagleShop.Selected = false;
        LobbyInventory.DesertEagleShop.Level = 0;

        LobbyInventory.HatchetShop.Byed = false;
        LobbyInventory.HatchetShop.Selected = false;
        LobbyInventory.HatchetShop.Level = 0;

        LobbyInventory.KatanaShop.Selected = false;
        LobbyInventory.KatanaShop.Byed = false;
        LobbyInventory.KatanaShop.Level = 0;

        LobbyInventory.KarambitShop.Selected = false;
        LobbyInventory.KarambitShop.Byed = false;
        LobbyInventory.KarambitShop.Level = 0;
         
        LobbyInventory.KnifeShop.Selected = true;
        LobbyInventory.KnifeShop.Byed = true;
        LobbyInventory.KnifeShop.Level = 1;
        
        LobbyInventory.GrenadeShop.Selected = true;
        LobbyInventory.GrenadeShop.Byed = true;
        LobbyInventory.GrenadeShop.Level = 1;


        // Zeroes the day, hour and minute counters on PRent for the six classes that carry
        // Rent1Price, Rent5Price and Rent14Price: the four Mod classes plus AKSU and SWD.
        PRent.RentAK47ModDays = 0;
        PRent.RentAK47ModHours = 0;
        PRent.RentAK47ModMinutes = 0;

        PRent.RentM14ModDays = 0;
        PRent.RentM14ModHours = 0;
        PRent.RentM14ModMinutes = 0;

        PRent.RentMP5ModDays = 0;
        PRent.RentMP5ModHours = 0;
        PRent.RentMP5ModMinutes = 0;

        PRent.RentUZIModDays = 0;
        PRent.RentUZIModHours = 0;
        PRent.RentUZIModMinutes = 0;

        PRent.RentAKSUDays = 0;
        PRent.RentAKSUHours = 0;
        PRent.RentAKSUMinutes = 0;

        PRent.RentSWDDays = 0;
        PRent.RentSWDHours = 0;
        PRent.RentSWDMinutes = 0;


        // Only Byed is written for these seven skins. Standart is not in the list, so its Byed
        // keeps its current value, which is true from its initializer.
        LobbyInventory.RiotCop.Byed = false;
        LobbyInventory.StandartGirl.Byed = false;
        LobbyInventory.Avanger.Byed = false;
        LobbyInventory.Biker.Byed = false;      
        LobbyInventory.Pool.Byed = false;
        LobbyInventory.Mortal.Byed = false;
        LobbyInventory.Anime.Byed = false;

        // The shop may be absent from the current scene, so both calls to it are guarded.
        // UnselectAllSkins runs before Standart.Selected is set, so the standard skin is flagged
        // as selected by the time LoadGameSkin runs, whatever the earlier call changed.
        if (LobbyShop.Instance)
            LobbyShop.Instance.UnselectAllSkins(); 
        GameInfo.MySkin = PlayerSkin.Soldier ;
        LobbyInventory.Standart.Selected = true;

        // The daily award counters in GameInfo go back to zero together with the loadout.
        GameInfo.DayAward = 0;
        GameInfo.NumDayAward = 0;
 
        if (LobbyShop.Instance)
        {
            LobbyShop.Instance.LoadGameSkin(); 
        }


        // The main panel is refreshed last, after every value above has been reset, so it shows
        // the reset state; the refresh is skipped when no MainPanel instance exists.
        if (MainPanel.Instance)
        {
            MainPanel.Instance.UpdateInfo();
        }
    } 
    #endregion

    #region Создает аккаунт
    /// <summary>
    /// Coins and the GameInfo progress counters are zeroed before ClearWeapoons is called, so the
    /// shop and panel refreshes at the end of ClearWeapoons already run with zero coins and stats.
    /// </summary>
    public static void NewAccount()
    {
        //играю первый раз на аккаунте
        GoldCoins = 0;
        SilverCoins = 0;

        GameInfo.PlayerLevel = 0;
        GameInfo.KillsTotal = 0;
        GameInfo.HeadShots = 0;
        GameInfo.DeathTotal = 0;
        GameInfo.TotalRounds = 0;
        GameInfo.Experience = 0;
         
        ClearWeapoons();
    }
    #endregion

    #region Перезарядка 
    /// <summary>
    /// Refills every class that has ammo fields: Ammo takes MaxAmmo and TotalAmmo takes
    /// TotalAmmoConst. For example, AKSU starts with Ammo 20 and MaxAmmo 30, so after this call it
    /// holds 30 in Ammo and 120 in TotalAmmo. Knife, Karambit, Hatchet, Katana and Grenade have no
    /// ammo fields and are not touched, apart from GrenadeShop.Price being set to 10, the same as
    /// its initializer.
    /// </summary>
    public static void AddAllAmmo()
    {

            LobbyInventory.GrenadeShop.Price = 10;
            //АК-47
            LobbyInventory.AK47Shop.Ammo = LobbyInventory.AK47Shop.MaxAmmo;
            LobbyInventory.AK47Shop.TotalAmmo = LobbyInventory.AK47Shop.TotalAmmoConst;

            LobbyInventory.AKSUShop.Ammo = LobbyInventory.AKSUShop.MaxAmmo;
            LobbyInventory.AKSUShop.TotalAmmo = LobbyInventory.AKSUShop.TotalAmmoConst;

            LobbyInventory.AK47ModShop.Ammo = LobbyInventory.AK47ModShop.MaxAmmo;
            LobbyInventory.AK47ModShop.TotalAmmo = LobbyInventory.AK47ModShop.TotalAmmoConst;

            //УЗИ
            LobbyInventory.UZIShop.Ammo = LobbyInventory.UZIShop.MaxAmmo;
            LobbyInventory.UZIShop.TotalAmmo = LobbyInventory.UZIShop.TotalAmmoConst;
  

            LobbyInventory.UZIModShop.Ammo = LobbyInventory.UZIModShop.MaxAmmo;
            LobbyInventory.UZIModShop.TotalAmmo = LobbyInventory.UZIModShop.TotalAmmoConst;

            // BazookaShop declares no MaxAmmo, so its Ammo is refilled with the literal 1, which
            // matches its initializer.
            LobbyInventory.BazookaShop.Ammo = 1;
            LobbyInventory.BazookaShop.TotalAmmo = LobbyInventory.BazookaShop.TotalAmmoConst;

            LobbyInventory.M14Shop.Ammo = LobbyInventory.M14Shop.MaxAmmo;
            LobbyInventory.M14Shop.TotalAmmo = LobbyInventory.M14Shop.TotalAmmoConst;

            LobbyInventory.M14ModShop.Ammo = LobbyInventory.M14ModShop.MaxAmmo;
            LobbyInventory.M14ModShop.TotalAmmo = LobbyInventory.M14ModShop.TotalAmmoConst;

            LobbyInventory.MP5Shop.Ammo = LobbyInventory.MP5Shop.MaxAmmo;
            LobbyInventory.MP5Shop.TotalAmmo = LobbyInventory.MP5Shop.TotalAmmoConst;

            LobbyInventory.MP5ModShop.Ammo = LobbyInventory.MP5ModShop.MaxAmmo;
            LobbyInventory.MP5ModShop.TotalAmmo = LobbyInventory.MP5ModShop.TotalAmmoConst;

            // SniperShop and DesertEagleShop declare TotalAmmo and TotalAmmoConst without
            // initializers, so their reserve is set to whatever TotalAmmoConst holds, which is 0
            // unless other code assigns it.
            LobbyInventory.SniperShop.Ammo = LobbyInventory.SniperShop.MaxAmmo;
            LobbyInventory.SniperShop.TotalAmmo = LobbyInventory.SniperShop.TotalAmmoConst;

            LobbyInventory.SWDShop.Ammo = LobbyInventory.SWDShop.MaxAmmo;
            LobbyInventory.SWDShop.TotalAmmo = LobbyInventory.SWDShop.TotalAmmoConst; 


            LobbyInventory.ShotgunShop.Ammo = LobbyInventory.ShotgunShop.MaxAmmo;
            LobbyInventory.ShotgunShop.TotalAmmo = LobbyInventory.ShotgunShop.TotalAmmoConst;

            LobbyInventory.ShotgunCydeviaShop.Ammo = LobbyInventory.ShotgunCydeviaShop.MaxAmmo;
            LobbyInventory.ShotgunCydeviaShop.TotalAmmo = LobbyInventory.ShotgunCydeviaShop.TotalAmmoConst;

            LobbyInventory.BerettaShop.Ammo = LobbyInventory.BerettaShop.MaxAmmo;
            LobbyInventory.BerettaShop.TotalAmmo = LobbyInventory.BerettaShop.TotalAmmoConst;

            LobbyInventory.GlokShop.Ammo = LobbyInventory.GlokShop.MaxAmmo;
            LobbyInventory.GlokShop.TotalAmmo = LobbyInventory.GlokShop.TotalAmmoConst;

            // The reserve is written before the magazine here, the reverse of the other weapons;
            // the two assignments are independent, so the order has no effect.
            LobbyInventory.DesertEagleShop.TotalAmmo = LobbyInventory.DesertEagleShop.TotalAmmoConst;
            LobbyInventory.DesertEagleShop.Ammo = LobbyInventory.DesertEagleShop.MaxAmmo;

    } 
    #endregion

    #region Скрывет все объекты сцены

    /// <summary>
    /// Deactivates the four HUD objects through the references held in fields. While the objects
    /// are inactive GameObject.Find cannot see them, so ShowAllPlayerPrefs, which reuses the
    /// fields, has to run before UpdatePlayerPrefs looks them up again.
    /// </summary>
    public void HideAllPlayerPrefs()
    {
        GoldImage.SetActive(false);
        NamePlayerText.SetActive(false);
        NumGoldPlayerText.SetActive(false);
        AddGoldButton.SetActive(false);  
    }
    #endregion

    #region Показывает все объекты сцены
    /// <summary>
    /// Depends on the four fields having been filled by Awake or UpdatePlayerPrefs; each SetActive
    /// call is independent, so the order differs from Hide without effect.
    /// </summary>
    public void ShowAllPlayerPrefs()
    {
        NamePlayerText.SetActive(true);
        NumGoldPlayerText.SetActive(true);
        GoldImage.SetActive(true);
        AddGoldButton.SetActive(true);
    }
    #endregion

    #region Обновляет все объекты сцены
    public void UpdatePlayerPrefs()
    {
        // A fresh lookup replaces the stored references; because Find sees only active objects, a
        // field becomes null if its object is inactive at this moment.
        NamePlayerText = GameObject.Find("NamePlayerText");
        NumGoldPlayerText = GameObject.Find("NumGoldPlayerText");
        GoldImage = GameObject.Find("GoldPlayerImage");
        AddGoldButton = GameObject.Find("AddGoldButton");

        // The login text comes from a Lobby component on the same GameObject, which must be
        // present, since GetComponent returns null when it is not.
        NamePlayerText.GetComponent<Text>().text = GetComponent<Lobby>().LogIn;
        // The "00000" custom format pads to at least five digits, so 42 is shown as "00042", while
        // 123456 keeps all six digits.
        NumGoldPlayerText.GetComponent<Text>().text = GoldCoins.ToString("00000");
    }
    #endregion

    #region Сетевые функции с транспортным уровнем (Передает code на (d)Сервер).

    /// <summary>
    /// Asks the server for this login's inventory through a legacy NetworkView RPC, and silently
    /// does nothing when no object is tagged Network. The local variable named Network hides the
    /// UnityEngine.Network class inside this method, which is why the player is read through the
    /// full name UnityEngine.Network.player.
    /// </summary>
    public void AskInventoryFromServer()
    {
        GameObject Network = GameObject.FindWithTag("Network");
        if (Network)
            Network.GetComponent<NetworkView>().RPC("GetLobbyInventory", RPCMode.Server, UnityEngine.Network.player, GetComponent<Lobby>().LogIn);
    }

    /// <summary>
    /// The parameters NumItem, QuantityOfItems and GoldCoins hide the fields with the same names,
    /// so the caller supplies every value that is sent. Unlike AskInventoryFromServer there is no
    /// guard, so an object tagged Network that has a NetworkView must exist. Both lists pass
    /// through Inventory.GetBytes before sending, and the order of the arguments must match the
    /// parameters the server's SetLobbyInventory expects.
    /// </summary>
    public void SaveInventoryToServer(List<ushort> NumItem, List<ushort> QuantityOfItems, float Life, float Hungry, float PlayerPosX, float PlayerPosY, float PlayerPosZ, int GoldCoins, string ID)
    {
         GameObject.FindWithTag("Network").GetComponent<NetworkView>().RPC("SetLobbyInventory", RPCMode.Server, Network.player, GetComponent<Lobby>().LogIn, Inventory.GetBytes(NumItem), Inventory.GetBytes(QuantityOfItems),
            Life, Hungry, PlayerPosX, PlayerPosY, PlayerPosZ, GoldCoins, ID);
    }
    #endregion

    #region Статус Скинов ---------------------------

    #region Стандартный параметр

    /// <summary>
    /// Each skin is a static nested class holding Byed, Selected and Price. Being static, these
    /// values are shared across the process and start from their initializers once per run.
    /// Standart starts bought and selected, and its Price defaults to 0.
    /// </summary>
    public static class Standart
    {
        public static bool Byed = true;
        public static bool Selected = true;

        public static int Price;
    }
    #endregion

    #region Стандартный параметр - Девушки

    /// <summary>
    /// Has the same layout as Standart; ClearWeapoons sets Byed to false for this skin and the six
    /// after it and does not write their Selected or Price.
    /// </summary>
    public static class StandartGirl
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 50;
    }
    #endregion

    #region Риот Коп параметр

    public static class RiotCop
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 50;
    }
    #endregion

    #region Мститель параметр 

    public static class Avanger
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 100;
    }
    #endregion

    #region Байкер параметр

    public static class Biker
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 150;
    }
    #endregion

    #region Бассеин параметр 

    public static class Pool
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 500;
    }
    #endregion

    #region Смертельный Вызов параметр 

    public static class Mortal
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 200;
    }
    #endregion

    #region Анимэ параметр 

    public static class Anime
    {
        public static bool Byed = false;
        public static bool Selected = false;

        public static int Price = 500;
    }
    #endregion


    #endregion

    #region Статус Оружия - Uzi, Mp5, AK47-Mod, M14-Mod, Bazooka, Sniper -----------------------------

    #region AK47 Shop

    /// <summary>
    /// The weapon classes share a layout: Selected and Byed, Level, firing stats, and Ammo and
    /// TotalAmmo, which AddAllAmmo resets from MaxAmmo and TotalAmmoConst. Each also has either
    /// Price with UnlockOnLev and Weight, or three rent prices. All fields are static and mutable,
    /// so a change anywhere stays in effect until something reassigns it.
    /// </summary>
    public static class AK47Shop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 10;
        public static float Damage = 35f;
        public static float FireRate = 0.2f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 20;
        public static ushort TotalAmmo = 60;
        public static ushort TotalAmmoConst = 60;
        public static float Range = 140f;

        public static int UnlockOnLev = 4;
        public static int Price = 900;
        public static float Weight = 300f;
    }
    #endregion

    #region AKSU Shop

    /// <summary>
    /// Has Rent1Price, Rent5Price and Rent14Price instead of Price and Weight. Ammo starts at 20,
    /// below MaxAmmo 30, and reaches 30 only after AddAllAmmo. ClearWeapoons clears its Byed and
    /// Selected but not its Level, and UnlockOnLev defaults to 0.
    /// </summary>
    public static class AKSUShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 69f;
        public static float MinAccuracy = 10;
        public static float Damage = 36f;
        public static float FireRate = 0.2f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 30;
        public static ushort TotalAmmo = 120;
        public static ushort TotalAmmoConst = 120;
        public static float Range = 140f;

        public static int Rent1Price = 6;
        public static int Rent5Price = 30;
        public static int Rent14Price = 70;
    }
    #endregion

    #region AK47 - Mod Shop

    /// <summary>
    /// The Mod classes are refilled by AddAllAmmo but not written by ClearWeapoons, so Selected,
    /// Byed and Level keep whatever was last assigned, starting at false and 0.
    /// </summary>
    public static class AK47ModShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 70f;
        public static float MinAccuracy = 11.7f;
        public static float Damage = 40f;
        public static float FireRate = 0.2f;
        public static ushort Ammo = 30;
        public static ushort MaxAmmo = 30;
        public static ushort TotalAmmo = 120;
        public static ushort TotalAmmoConst = 120;
        public static float Range = 140f;
         
        public static int Rent1Price = 8;
        public static int Rent5Price = 32;
        public static int Rent14Price = 80;
    }
    #endregion
 
    #region M14 Shop

    /// <summary>
    /// A bought weapon with Price, UnlockOnLev and Weight; ClearWeapoons clears its flags and sets
    /// Level to 0.
    /// </summary>
    public static class M14Shop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static float Accuracy = 63f;
        public static float MinAccuracy = 10;
        public static float Damage = 32f;
        public static float FireRate = 0.18f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 20;
        public static ushort TotalAmmo = 60;
        public static ushort TotalAmmoConst = 60;
        public static float Range = 140f;

        public static int UnlockOnLev = 10;
        public static int Price = 2250;
        public static float Weight = 500f;
    }
    #endregion

    #region M14 - Mod Shop

    public static class M14ModShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 73f;
        public static float MinAccuracy = 12;
        public static float Damage = 38f;
        public static float FireRate = 0.18f;
        public static ushort Ammo = 30;
        public static ushort MaxAmmo = 30;
        public static ushort TotalAmmo = 120;
        public static ushort TotalAmmoConst = 120;
        public static float Range = 140f;

        public static int Rent1Price = 15;
        public static int Rent5Price = 60;
        public static int Rent14Price = 150;
    }
    #endregion

    #region MP5 Shop

    /// <summary>
    /// A starter weapon: it begins bought, selected and at level 1, the same state ClearWeapoons
    /// restores. Price and UnlockOnLev default to 0.
    /// </summary>
    public static class MP5Shop
    {
        public static int UnlockOnLev;
        public static int Price;

        public static float Accuracy = 50f;
        public static float MinAccuracy = 5;
        public static float Damage = 20f;
        public static float FireRate = 0.16f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 20;
        public static ushort TotalAmmo = 60;
        public static ushort TotalAmmoConst = 60;
        public static float Range = 140f;

        public static bool Selected = true;
        public static bool Byed = true;
        public static int Level = 1;
        public static float Weight = 220f;
    }
    #endregion

    #region MP5 - Mod Shop

    public static class MP5ModShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 60f;
        public static float MinAccuracy = 6;
        public static float Damage = 20f;
        public static float FireRate = 0.16f;
        public static ushort Ammo = 35;
        public static ushort MaxAmmo = 35;
        public static ushort TotalAmmo = 140;
        public static ushort TotalAmmoConst = 140;
        public static float Range = 140f;

        public static int Rent1Price = 5;
        public static int Rent5Price = 20;
        public static int Rent14Price = 50;
    }
    #endregion

    #region UZI Shop

    public static class UZIShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static float Accuracy = 50f;
        public static float MinAccuracy = 5;
        public static float Damage = 22f;
        public static float FireRate = 0.14f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 20;
        public static ushort TotalAmmo = 80;
        public static ushort TotalAmmoConst = 80;
        public static float Range = 140f;

        public static int UnlockOnLev = 8;
        public static int Price = 1800;
        public static float Weight = 550f;
    }
    #endregion

    #region UZI - Mod Shop

    public static class UZIModShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 50f;
        public static float MinAccuracy = 5;
        public static float Damage = 33f;
        public static float FireRate = 0.2f;
        public static ushort Ammo = 25;
        public static ushort MaxAmmo = 25;
        public static ushort TotalAmmo = 125;
        public static ushort TotalAmmoConst = 125;
        public static float Range = 140f;

        public static int Rent1Price = 5;
        public static int Rent5Price = 20;
        public static int Rent14Price = 50;
    }
    #endregion

    #region Sniper Shop

    public static class SniperShop
    {
        public static bool Selected;
        public static bool Byed;

        public static ushort TotalAmmo;
        public static ushort TotalAmmoConst;
        public static int Level;
        public static float Accuracy = 70f;
        public static float MinAccuracy = 5;
        public static float Damage = 140f;
        public static float FireRate = 1.8f;
        public static ushort Ammo = 5;
        public static ushort MaxAmmo = 5;

        public static float Range = 200f;

        public static int UnlockOnLev = 13;
        public static int Price = 4200;
        public static float Weight = 800f;
    }
    #endregion

    #region SWD Shop

    /// <summary>
    /// Rented like AKSU, with no Price or Weight; ClearWeapoons clears its flags but leaves Level
    /// as it is.
    /// </summary>
    public static class SWDShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;
        public static float Accuracy = 70f;
        public static float MinAccuracy = 5;
        public static float Damage = 55f;
        public static float FireRate = 0.8f;
        public static ushort Ammo = 10;
        public static ushort MaxAmmo = 10;
        public static ushort TotalAmmo = 50;
        public static ushort TotalAmmoConst = 50;

        public static float Range = 200f;

        public static int Rent1Price = 15;
        public static int Rent5Price = 40;
        public static int Rent14Price = 110;
    }
    #endregion

    #region Bazooka Shop

    /// <summary>
    /// Has no MaxAmmo field, which is why AddAllAmmo assigns its Ammo the literal 1 rather than
    /// reading a maximum.
    /// </summary>
    public static class BazookaShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static float Accuracy = 70f;
        public static float MinAccuracy = 5;
        public static float Damage = 200f;
        public static float FireRate = 0.3f;
        public static ushort Ammo = 1;
        public static ushort TotalAmmo = 3;
        public static ushort TotalAmmoConst = 3;

        public static float Range = 200f;

        public static int UnlockOnLev = 14;
        public static int Price = 800;
        public static float Weight = 600f;
    }
    #endregion

    #endregion

    #region Статус Оружия -Shotgun, Beretta, Glock, DeagleShop, Knife ------------------------------------------------------------

    #region Shotgun Shop

    /// <summary>
    /// UnlockOnLev has no initializer and is 0. Range 18 is much shorter than the 120 to 200 of the
    /// other firearms.
    /// </summary>
    public static class ShotgunShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;

        public static float Accuracy = 60f;
        public static float MinAccuracy = 5;
        public static float Damage = 20f;
        public static float FireRate = 1f;
        public static ushort Ammo = 4;
        public static ushort MaxAmmo = 4;
        public static ushort TotalAmmo = 16;
        public static ushort TotalAmmoConst = 16;
        public static float Range = 18f;

        public static int Price = 1650;
        public static float Weight = 520f;
    }
    #endregion

    #region ShotgunCydevia Shop

    /// <summary>
    /// Has the same ammo figures as ShotgunShop; ClearWeapoons resets it to not bought at level 0,
    /// and AddAllAmmo refills it.
    /// </summary>
    public static class ShotgunCydeviaShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;


        public static float Accuracy = 60f;
        public static float MinAccuracy = 5;
        public static float Damage = 22f;
        public static float FireRate = 1f;
        public static ushort Ammo = 4;
        public static ushort MaxAmmo = 4;
        public static ushort TotalAmmo = 16;
        public static ushort TotalAmmoConst = 16;
        public static float Range = 18f;

        public static int UnlockOnLev = 11;
        public static int Price = 800;
        public static float Weight = 620f;
    }
    #endregion

    #region Beretta Shop

    public static class BerettaShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 1;
        public static float Damage = 28f;
        public static float FireRate = 0.27f;
        public static ushort Ammo = 20;
        public static ushort MaxAmmo = 20;
        public static ushort TotalAmmo = 60;
        public static ushort TotalAmmoConst = 60;
        public static float Range = 120f;

        public static int UnlockOnLev = 6;
        public static int Price = 600;
        public static float Weight = 400f;
    }
    #endregion

    #region Glock Shop

    /// <summary>
    /// The second starter firearm: it begins bought, selected and at level 1, matching what
    /// ClearWeapoons restores. Price and UnlockOnLev default to 0.
    /// </summary>
    public static class GlokShop
    {
        public static bool Selected = true;
        public static bool Byed = true;

        public static int UnlockOnLev;
        public static int Level = 1;
        public static float Accuracy = 55f;
        public static float MinAccuracy = 1;
        public static float Damage = 16f;
        public static float FireRate = 0.3f;
        public static ushort Ammo = 15;
        public static ushort MaxAmmo = 15;
        public static ushort TotalAmmo = 60;
        public static ushort TotalAmmoConst = 60;
        public static float Range = 120f;

        public static int Price;
        public static float Weight = 200f;
    }
    #endregion

    #region DesertEagle Shop

    public static class DesertEagleShop
    {
        public static bool Selected;
        public static bool Byed;

        public static ushort TotalAmmo;
        public static ushort TotalAmmoConst;
        public static int Level;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 1;
        public static float Damage = 66f;
        public static float FireRate = 0.8f;
        public static ushort Ammo = 5;
        public static ushort MaxAmmo = 5;

        public static float Range = 120f;

        public static int UnlockOnLev = 16;
        public static int Price = 3500;
        public static float Weight = 650f;
    }
    #endregion

    #region Knife Shop

    /// <summary>
    /// A starter melee weapon with no ammo fields, so AddAllAmmo skips it; ClearWeapoons sets it
    /// back to bought, selected and level 1. In each of the four melee classes, MinAccuracy equals
    /// Accuracy at 60.
    /// </summary>
    public static class KnifeShop
    {
        public static bool Selected = true;
        public static bool Byed = true;

        public static int UnlockOnLev;
        public static int Level = 1;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 60;
        public static float Damage = 33f;
        public static float FireRate = 0.43f;

        public static int Price;

        public static float Range = 3f;
        public static float Weight = 170f;
    }
    #endregion

    #region Karambit Shop

    /// <summary>
    /// A melee weapon with Price but no initialized UnlockOnLev, so that value is 0; ClearWeapoons
    /// resets it to not bought at level 0.
    /// </summary>
    public static class KarambitShop
    {
        public static bool Selected;
        public static bool Byed;

        public static int Level;
        public static int UnlockOnLev;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 60;
        public static float Damage = 40f;
        public static float FireRate = 0.43f;

        public static int Price = 100;

        public static float Range = 3f;
        public static float Weight = 200f;
    }
    #endregion

    #region Hatchet Shop

    public static class HatchetShop
    {
        public static bool Selected;
        public static bool Byed;
        public static int Level;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 60;
        public static float Damage = 42f;
        public static float FireRate = 0.53f;
        public static float Range = 4f;

        public static int UnlockOnLev = 16;
        public static int Price = 600;

        public static float Weight = 450f;
    }
    #endregion

    #region Katana Shop

    public static class KatanaShop
    {
        public static bool Selected;
        public static bool Byed;
        public static int Level;
        public static float Accuracy = 60f;
        public static float MinAccuracy = 60;
        public static float Damage = 45f;
        public static float FireRate = 0.43f;
        public static float Range = 5f;

        public static int UnlockOnLev = 8;
        public static int Price = 4800;

        public static float Weight = 650f;
    }
    #endregion

    #region Grenade Shop

    /// <summary>
    /// A starter item kept bought, selected and at level 1 by ClearWeapoons. It has no ammo fields,
    /// and AddAllAmmo only reassigns its Price to 10.
    /// </summary>
    public static class GrenadeShop
    {
        public static int UnlockOnLev;
        public static int Level = 1;
        public static float Damage = 200f;
        public static float FireRate = 1f;
        public static float Range = 50f;
        public static bool Selected = true;
        public static bool Byed = true;

        public static int Price = 10;
    }
    #endregion

    #endregion
}
