/*
 * Holds the game's shared session state in static fields. It also holds the singleton that Awake
 * registers and keeps across scene loads, which carries the materials and sprites other code reads
 * through Instance. Lookups map a team string and skin to a character material, a weapon key to an
 * icon and display name, and an experience total to a rank level, localized title, icon and next
 * threshold. StartGame copies the joined room's custom properties into the static map, mode,
 * master and password fields before loading LevelName. ExitGame resets round state in scene index
 * 1 and leaves the room, and the quit methods call it or repeat its reset before loading scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameInfo : Photon.MonoBehaviour
{
	/// <summary>
	/// Lower experience bound of each rank, in increasing order. GetRankAndGrade relies on that
	/// order, testing each band as [this bound, next bound). Gaps widen from 200 to 2000, stay at
	/// 2000 for most upper ranks, and end with a final step of 5000.
	/// </summary>
	public const int CadetXP = 0;
	public const int TraineeXP = 200;
	public const int PrivateXP = 500;
	public const int CorporalXP = 900;
	public const int StaffSgtXP = 1400;
	public const int SergeantXP = 2000;
	public const int FirstSgtXP = 2700;
	public const int SgtMajorXP = 3500;
	public const int ThirdLieutenantXP = 4400;
	public const int LieutenantXP = 5400;
	public const int FirstLieutenantXP = 6500;
	public const int CaptainXP = 7600;
	public const int CaptainGrade1XP = 8800;
	public const int CaptainGrade2XP = 10100;
	public const int MajorXP = 11500;
	public const int MajorGrade1XP = 13000;
	public const int MajorGrade2XP = 14600;
	public const int LieutenantColonelXP = 16300;
	public const int LieutenantColonelGrade1XP = 18100;
	public const int LieutenantColonelGrade2XP = 20000;
	public const int ColonelXP = 22000;
	public const int ColonelGrade1XP = 24000;
	public const int ColonelGrade2XP = 26000;
	public const int BrigaderXP = 28000;
	public const int MajorGeneralXP = 30000;
	public const int LieutenantGeneralXP = 32000;
	public const int GeneralXP = 34000;
	public const int CommanderXP = 36000;
	public const int MarshalXP = 38000;
	public const int FieldmarshalXP = 40000;
	public const int GeneralissimoXP = 45000;

	/// <summary>
	/// Session settings that persist across scenes because they are static. StartGame overwrites
	/// GameMap, GameMode, MasterID, RoomPassw and NotChangeMap from the joined room's properties,
	/// and the exit paths clear RoomPassw.
	/// </summary>
	public static string GameMap = "City";
	public static string GameMode = "TDM";
	/// <summary>
	/// GetPlayerSkinMaterial matches the team strings "Terror" and "Contra" exactly, so any other
	/// spelling gets its default material.
	/// </summary>
	public static string PlayerID = "Terror";
	public static string PlayerNeedID = "Contra";
	public static PlayerSkin MySkin;
	public static string MasterID = string.Empty;
	public static string Region = "AUTO";
	public static string StoreURL = "market://details?id=com.CyneDex.CombatBlocks";
	public static string ErrorMessage = string.Empty;
	public static string RoomPassw = string.Empty;
	/// <summary>
	/// Scene that StartGame loads for every room, whatever the room's map property says.
	/// </summary>
	public string LevelName;

	/// <summary>
	/// Set by Awake with no check for an existing instance, so the most recently awakened GameInfo
	/// wins. GameInit instantiates the prefab only when this is null.
	/// </summary>
	public static GameInfo Instance { get; private set; }

	/// <summary>
	/// Character materials. The C set serves "Contra" outside deathmatch, and the T set serves
	/// "Terror" or any player in "DM", plus the two zombie materials, all chosen in
	/// GetPlayerSkinMaterial.
	/// </summary>
	public Material Counter;
	public Material StandartC;
	public Material RiotCopC;
	public Material StandartGirlC;
	public Material AvangerC;
	public Material BikerC;
	public Material PoolC;
	public Material MortalC;
	public Material AnimeC;

	public Material StandartT;
	public Material RiotCopT;
	public Material StandartGirlT;
	public Material AvangerT;
	public Material BikerT;
	public Material PoolT;
	public Material MortalT;
	public Material AnimeT;
	public Material ZombieM;
	public Material ZombiePapaM;

	public Texture ChunkTexture;

	/// <summary>
	/// Weapon icons returned by GetWeapoonImage. AK47Image doubles as the result for any
	/// unrecognised key.
	/// </summary>
	public Sprite AK47Image;
	public Sprite AK47ModImage;
	public Sprite M14Image;
	public Sprite M14ModImage;
	public Sprite MP5Image;
	public Sprite MP5ModImage;
	public Sprite SniperImage;
	public Sprite ShotgunImage;
	public Sprite SpasImage;
	public Sprite GlockImahe;
	public Sprite BerettaImage;
	public Sprite GrenadeImage;
	public Sprite KnifeImage;
	public Sprite HatchetImage;
	public Sprite DesertEagleImage;
	public Sprite KatanaImage;
	public Sprite UZIImage;
	public Sprite UZIModImage;
	public Sprite BazookaImage;
	public Sprite SuicidedImage;
	public Sprite ZombieImage;
	public Sprite GobImage;
	public Sprite AKSUImage;
	public Sprite SWDImage;
	public Sprite KarambitImage;

	/// <summary>
	/// Rank icons. GetRankAndGrade reads them through Instance rather than this, so they must be
	/// assigned on the singleton object.
	/// </summary>
	public Sprite Cadet;
	public Sprite Trainee;
	public Sprite Private;
	public Sprite Corporal;
	public Sprite StaffSgt;
	public Sprite Sergeant;
	public Sprite FirstSgt;
	public Sprite SgtMajor;
	public Sprite ThirdLieutenant;
	public Sprite Lieutenant;
	public Sprite FirstLieutenant;
	public Sprite Captain;
	public Sprite CaptainGrade1;
	public Sprite CaptainGrade2;
	public Sprite Major;
	public Sprite MajorGrade1;
	public Sprite MajorGrade2;
	public Sprite LieutenantColonel;
	public Sprite LieutenantColonelGrade1;
	public Sprite LieutenantColonelGrade2;
	public Sprite Colonel;
	public Sprite ColonelGrade1;
	public Sprite ColonelGrade2;
	public Sprite Brigader;
	public Sprite MajorGeneral;
	public Sprite LieutenantGeneral;
	public Sprite General;
	public Sprite Commander;
	public Sprite Marshal;
	public Sprite Fieldmarshal;
	public Sprite Generalissimo;

	public static string PlayerName;
	public static string UserName;
	public static string Password;
	public static bool RestartLevel;

	/// <summary>
	/// isMaster is captured once in Awake and is not refreshed by this class afterwards.
	/// </summary>
	public static bool isMaster;
	public static bool ErrorConnection;
	public static bool WasMaster;
	/// <summary>
	/// GameInit reads LogInUser to decide whether to send the lobby back to its panel.
	/// </summary>
	public static bool LogInUser;
	public static bool Zombie;
	public static bool WasZombie;
	public static bool NotChangeMap;

	/// <summary>
	/// Live career stats. StroeGameProgress copies them into the matching Old fields below.
	/// </summary>
	public static int Experience;
	public static int PlayerLevel;
	public static int KillsTotal;
	public static int HeadShots;
	public static int DeathTotal;
	public static int TotalRounds;

	public static int OldExperience;
	public static int OldPlayerLevel;
	public static int OldKillsTotal;
	public static int OldHeadShots;
	public static int OldDeathTotal;
	public static int OldTotalRounds;

	public static int DayAward;
	public static int NumDayAward;
	public static int GoldSpend;
	public static int GoodsByed;

	public static int WatchedRewards;
	public static int Feedback;
	public static int FollowSocial;

	/// <summary>
	/// GetRankAndGrade returns localized titles for "RU" and "UA". Any other value gives English.
	/// </summary>
	public static string Lang = "EN";

	/// <summary>
	/// Starts at 1, and ClearErrorFlags puts it back to 1.
	/// </summary>
	public static int TryConnectionsToRoom = 1;

	public static int AddedCoinsKillDM = 3;
	public static int AddedCoinsKillTDM = 5;
	public static int AddedCoinsKillInvasion = 15;
	public static int AddedCoinsKillClassic = 10;

	public static int VersionCode = 5;

	private void Awake()
	{
		// Keep running when unfocused. Photon joins the lobby automatically after connecting,
		// resends a packet up to 10 times before dropping the connection, and checks CRCs on
		// incoming data. Frame rate is capped at 30.
		Application.runInBackground = true;
		PhotonNetwork.autoJoinLobby = true;
		PhotonNetwork.MaxResendsBeforeDisconnect = 10;
		PhotonNetwork.CrcCheckEnabled = true;
		Application.targetFrameRate = 30;
		// Register as the singleton and survive scene loads, so the asset references stay
		// reachable from every later scene.
		Instance = this;
		DontDestroyOnLoad(this);

		// A snapshot of master status at the moment this object wakes.
		if (PhotonNetwork.isMasterClient)
		{
			isMaster = true;
		}
		else
		{
			isMaster = false;
		}

		// MySkin is logged as its numeric enum value.
		Debug.Log("Skin: " + (int)MySkin);
	}

    /// <summary>
    /// Chooses a material by team, then by skin. "Terror", or any player in "DM" mode, gets the T
    /// set, with zombies checked first and ZombiePapa mattering only when Zombie is true. "Contra"
    /// outside DM gets the C set and ignores both zombie flags. Any other ID, or an unlisted skin,
    /// falls through to StandartT. Example: ("Contra", Ranger) in DM returns RiotCopT, because the
    /// DM test runs first. The PlayerID and Zombie parameters hide the static fields of the same
    /// name.
    /// </summary>
    public Material GetPlayerSkinMaterial(string PlayerID,PlayerSkin Skin = PlayerSkin.Soldier,bool Zombie = false,bool ZombiePapa = false)
	{
		if (PlayerID == "Terror" || GameMode == "DM")
		{
			if (Zombie && !ZombiePapa)
			{
				return ZombieM;
			}
			else if (Zombie && ZombiePapa)
			{
				return ZombiePapaM;
			}
			else if (Skin == PlayerSkin.Soldier)
			{
				return StandartT;
			}
            else if (Skin == PlayerSkin.SoldierGirl)
            {
                return StandartGirlT;
            }
            else if (Skin == PlayerSkin.Ranger)
			{
				return RiotCopT;
			}
            else if (Skin == PlayerSkin.Sniper)
            {
                return AvangerT;
            }
            else if (Skin == PlayerSkin.Specnaz)
            {
                return BikerT;
            }
            else if (Skin == PlayerSkin.Pool)
            {
                return PoolT;
            }
            else if (Skin == PlayerSkin.Mortal)
            {
                return MortalT;
            }
            else if (Skin == PlayerSkin.Anime)
            {
                return AnimeT;
            }
		}
		else if(PlayerID == "Contra")
		{
			if (Skin == PlayerSkin.Soldier)
			{
				return StandartC;
			}
            else if (Skin == PlayerSkin.SoldierGirl)
            {
                return StandartGirlC;
            }
            else if (Skin == PlayerSkin.Ranger)
			{
				return RiotCopC;
			}
            else if (Skin == PlayerSkin.Sniper)
            {
                return AvangerC;
            }
            else if (Skin == PlayerSkin.Specnaz)
            {
                return BikerC;
            }
            else if (Skin == PlayerSkin.Pool)
            {
                return PoolC;
            }
            else if (Skin == PlayerSkin.Mortal)
            {
                return MortalC;
            }
            else if (Skin == PlayerSkin.Anime)
            {
                return AnimeC;
            }
		}

		return StandartT;
	}

	/// <summary>
	/// Maps a weapon key to its icon and display name through exact, case-sensitive matches. The
	/// display name often differs from the key: "UZI" gives "MAC-10" and "Sniper" gives "AWP". The
	/// out value is set to "AK47" first, so any unmatched key, including null, returns AK47Image
	/// with "AK47".
	/// </summary>
	public Sprite GetWeapoonImage(string Weapoon, out string NameWeapoon)
	{
		NameWeapoon = "AK47";

		if (Weapoon == "M14")
		{
			NameWeapoon = "M4";
			return M14Image;
		}
		else if (Weapoon == "M14Mod")
		{
			NameWeapoon = "M4Mod";
			return M14ModImage;
		}
		else if (Weapoon == "Pistol")
		{
			NameWeapoon = "Beretta";
			return BerettaImage;
		}
		else if (Weapoon == "Glok")
		{
			NameWeapoon = "Glock";
			return GlockImahe;
		}
		else if (Weapoon == "Shotgun")
		{
			NameWeapoon = "Shotgun";
			return ShotgunImage;
		}
		else if (Weapoon == "ShotgunCydevia")
		{
			NameWeapoon = "SPAS-12";
			return SpasImage;
		}
		else if (Weapoon == "MP5")
		{
			NameWeapoon = "MP5";
			return MP5Image;
		}
		else if (Weapoon == "MP5Mod")
		{
			NameWeapoon = "MP5Mod";
			return MP5ModImage;
		}
		else if (Weapoon == "Sniper")
		{
			NameWeapoon = "AWP";
			return SniperImage;
		}
		else if (Weapoon == "Knife")
		{
			NameWeapoon = "Knife";
			return KnifeImage;
		}
        else if (Weapoon == "Karambit")
        {
            NameWeapoon = "Karambit";
            return KarambitImage;
        }
		else if (Weapoon == "Hatchet")
		{
			NameWeapoon = "Hatchet";
			return HatchetImage;
		}
		else if (Weapoon == "Grenade")
		{
			NameWeapoon = "Grenade";
			return GrenadeImage;
		}
		else if (Weapoon == "DesertEagle")
		{
			NameWeapoon = "DesertE";
			return DesertEagleImage;
		}
		else if (Weapoon == "Katana")
		{
			NameWeapoon = "Katana";
			return KatanaImage;
		}
		else if (Weapoon == "UZI")
		{
			NameWeapoon = "MAC-10";
			return UZIImage;
		}
		else if (Weapoon == "UZIMod")
		{
			NameWeapoon = "UMP-45";
			return UZIModImage;
		}
		else if (Weapoon == "Bazooka")
		{
			NameWeapoon = "M79";
			return BazookaImage;
		}
		else if (Weapoon == "RifleMod")
		{
			NameWeapoon = "AK47Mod";
			return AK47ModImage;
		}
		else if (Weapoon == "Suicided")
		{
			NameWeapoon = "Suicided";
			return SuicidedImage;
		}
		else if (Weapoon == "Zombie")
		{
			NameWeapoon = "Zombie";
			return ZombieImage;
		}
		else if (Weapoon == "Gob")
		{
			NameWeapoon = "Spit";
			return GobImage;
		}
		else if (Weapoon == "AKSU")
		{
			NameWeapoon = "AKSU";
			return AKSUImage;
		}
		else if (Weapoon == "SWD")
		{
			NameWeapoon = "SVD";
			return SWDImage;
		}

		return AK47Image;
	}

	/// <summary>
	/// Snapshots the live stats into the Old fields, so their current values survive later changes
	/// to the live ones.
	/// </summary>
	public void StroeGameProgress()
	{
		OldExperience = Experience;
		OldPlayerLevel = PlayerLevel;
		OldKillsTotal = KillsTotal;
		OldHeadShots = HeadShots;
		OldDeathTotal = DeathTotal;
		OldTotalRounds = TotalRounds;

		// Silver coins live in LobbyInventory, so their snapshot is stored there too.
		LobbyInventory.OldSilverCoins = LobbyInventory.SilverCoins;
	}

	public void ReStroeGameProgress()
	{
		
	}

	/// <summary>
	/// Tests the thresholds from lowest upward to find the band [bound, next bound) that contains
	/// Experience. It returns the level index, the localized title, the icon from Instance and the
	/// next band's bound. Example: 1500 is not below 1400 but is below 2000, giving level 4, "Staff
	/// Sergeant", StaffSgt and 2000. Anything below 200, negatives included, is level 0. 40000 or
	/// more is level 29, with 45000 reported as the next bound. The Experience parameter hides the
	/// static field.
	/// </summary>
	public void GetRankAndGrade(int Experience, out string Grade, out Sprite PlayerRank, out int PlayerLevel, out int XPToGetNextLevel)
	{
		if (Lang == "RU")
			Grade = MenuLang.CadetRU;
		else if (Lang == "UA")
			Grade = MenuLang.CadetUA;
		else
			Grade = "Cadet";

		// These defaults keep every out parameter definitely assigned, since the chain below ends
		// in else-if rather than else.
		PlayerRank = GameInfo.Instance.Cadet;
		XPToGetNextLevel = GameInfo.TraineeXP;
		PlayerLevel = 0;

		if (Experience < GameInfo.TraineeXP)
		{
			PlayerLevel = 0;
			XPToGetNextLevel = GameInfo.TraineeXP;
			PlayerRank = GameInfo.Instance.Cadet;
			if (Lang == "RU")
				Grade = MenuLang.CadetRU;
			else if (Lang == "UA")
				Grade = MenuLang.CadetUA;
			else
				Grade = "Cadet";
		}
		else if (Experience >= GameInfo.TraineeXP && Experience < GameInfo.PrivateXP)
		{
			PlayerLevel = 1;
			XPToGetNextLevel = GameInfo.PrivateXP;
			PlayerRank = GameInfo.Instance.Trainee;
			if (Lang == "RU")
				Grade = MenuLang.TraineeRU;
			else if (Lang == "UA")
				Grade = MenuLang.TraineeUA;
			else
				Grade = "Trainee";
		}
		else if (Experience >= GameInfo.PrivateXP && Experience < GameInfo.CorporalXP)
		{
			PlayerLevel = 2;
			XPToGetNextLevel = GameInfo.CorporalXP;
			PlayerRank = GameInfo.Instance.Private;
			if (Lang == "RU")
				Grade = MenuLang.PrivateRU;
			else if (Lang == "UA")
				Grade = MenuLang.PrivateUA;
			else
				Grade = "Private";
		}
		else if (Experience >= GameInfo.CorporalXP && Experience < GameInfo.StaffSgtXP)
		{
			PlayerLevel = 3;
			XPToGetNextLevel = GameInfo.StaffSgtXP;
			PlayerRank = GameInfo.Instance.Corporal;
			if (Lang == "RU")
				Grade = MenuLang.CorporalRU;
			else if (Lang == "UA")
				Grade = MenuLang.CorporalUA;
			else
				Grade = "Corporal";
		}
		else if (Experience >= GameInfo.StaffSgtXP && Experience < GameInfo.SergeantXP)
		{
			PlayerLevel = 4;
			XPToGetNextLevel = GameInfo.SergeantXP;
			PlayerRank = GameInfo.Instance.StaffSgt;
			if (Lang == "RU")
				Grade = MenuLang.StaffSgtRU;
			else if (Lang == "UA")
				Grade = MenuLang.StaffSgtUA;
			else
				Grade = "Staff Sergeant";
		}
		else if (Experience >= GameInfo.SergeantXP && Experience < GameInfo.FirstSgtXP)
		{
			PlayerLevel = 5;
			XPToGetNextLevel = GameInfo.FirstSgtXP;
			PlayerRank = GameInfo.Instance.Sergeant;
			if (Lang == "RU")
				Grade = MenuLang.SergeantRU;
			else if (Lang == "UA")
				Grade = MenuLang.SergeantUA;
			else
				Grade = "Sergeant";
		}
		else if (Experience >= GameInfo.FirstSgtXP && Experience < GameInfo.SgtMajorXP)
		{
			PlayerLevel = 6;
			XPToGetNextLevel = GameInfo.SgtMajorXP;
			PlayerRank = GameInfo.Instance.FirstSgt;
			if (Lang == "RU")
				Grade = MenuLang.FirstSgtRU;
			else if (Lang == "UA")
				Grade = MenuLang.FirstSgtUA;
			else
				Grade = "First Sergeant";
		}
		else if (Experience >= GameInfo.SgtMajorXP && Experience < GameInfo.ThirdLieutenantXP)
		{
			PlayerLevel = 7;
			XPToGetNextLevel = GameInfo.ThirdLieutenantXP;
			PlayerRank = GameInfo.Instance.SgtMajor;
			if (Lang == "RU")
				Grade = MenuLang.SgtMajorRU;
			else if (Lang == "UA")
				Grade = MenuLang.SgtMajorUA;
			else
				Grade = "Sergeant Major";
		}
		else if (Experience >= GameInfo.ThirdLieutenantXP && Experience < GameInfo.LieutenantXP)
		{
			PlayerLevel = 8;
			XPToGetNextLevel = GameInfo.LieutenantXP;
			PlayerRank = GameInfo.Instance.ThirdLieutenant;
			if (Lang == "RU")
				Grade = MenuLang.ThirdLieutenantRU;
			else if (Lang == "UA")
				Grade = MenuLang.ThirdLieutenantUA;
			else
				Grade = "Third Lieutenant";
		}
		else if (Experience >= GameInfo.LieutenantXP && Experience < GameInfo.FirstLieutenantXP)
		{
			PlayerLevel = 9;
			XPToGetNextLevel = GameInfo.FirstLieutenantXP;
			PlayerRank = GameInfo.Instance.Lieutenant;
			if (Lang == "RU")
				Grade = MenuLang.LieutenantRU;
			else if (Lang == "UA")
				Grade = MenuLang.LieutenantUA;
			else
				Grade = "Lieutenant";
		}
		else if (Experience >= GameInfo.FirstLieutenantXP && Experience < GameInfo.CaptainXP)
		{
			PlayerLevel = 10;
			XPToGetNextLevel = GameInfo.CaptainXP;
			PlayerRank = GameInfo.Instance.FirstLieutenant;
			if (Lang == "RU")
				Grade = MenuLang.FirstLieutenantRU;
			else if (Lang == "UA")
				Grade = MenuLang.FirstLieutenantUA;
			else
				Grade = "First Lieutenant";
		}
		else if (Experience >= GameInfo.CaptainXP && Experience < GameInfo.CaptainGrade1XP)
		{
			PlayerLevel = 11;
			XPToGetNextLevel = GameInfo.CaptainGrade1XP;
			PlayerRank = GameInfo.Instance.Captain;
			if (Lang == "RU")
				Grade = MenuLang.CaptainRU;
			else if (Lang == "UA")
				Grade = MenuLang.CaptainUA;
			else
				Grade = "Captain";
		}
		else if (Experience >= GameInfo.CaptainGrade1XP && Experience < GameInfo.CaptainGrade2XP)
		{
			PlayerLevel = 12;
			XPToGetNextLevel = GameInfo.CaptainGrade2XP;
			PlayerRank = GameInfo.Instance.CaptainGrade1;
			if (Lang == "RU")
				Grade = MenuLang.CaptainGrade1RU;
			else if (Lang == "UA")
				Grade = MenuLang.CaptainGrade1UA;
			else
				Grade = "Captain Grade1";
		}
		else if (Experience >= GameInfo.CaptainGrade2XP && Experience < GameInfo.MajorXP)
		{
			PlayerLevel = 13;
			XPToGetNextLevel = GameInfo.MajorXP;
			PlayerRank = GameInfo.Instance.CaptainGrade2;
			if (Lang == "RU")
				Grade = MenuLang.CaptainGrade2RU;
			else if (Lang == "UA")
				Grade = MenuLang.CaptainGrade2UA;
			else
				Grade = "Captain Grade2";
		}
		else if (Experience >= GameInfo.MajorXP && Experience < GameInfo.MajorGrade1XP)
		{
			PlayerLevel = 14;
			XPToGetNextLevel = GameInfo.MajorGrade1XP;
			PlayerRank = GameInfo.Instance.Major;
			if (Lang == "RU")
				Grade = MenuLang.MajorRU;
			else if (Lang == "UA")
				Grade = MenuLang.MajorUA;
			else
				Grade = "Major";
		}
		else if (Experience >= GameInfo.MajorGrade1XP && Experience < GameInfo.MajorGrade2XP)
		{
			PlayerLevel = 15;
			XPToGetNextLevel = GameInfo.MajorGrade2XP;
			PlayerRank = GameInfo.Instance.MajorGrade1;
			if (Lang == "RU")
				Grade = MenuLang.MajorGrade1RU;
			else if (Lang == "UA")
				Grade = MenuLang.MajorGrade1UA;
			else
				Grade = "Major Grade1";
		}
		else if (Experience >= GameInfo.MajorGrade2XP && Experience < GameInfo.LieutenantColonelXP)
		{
			PlayerLevel = 16;
			XPToGetNextLevel = GameInfo.LieutenantColonelXP;
			PlayerRank = GameInfo.Instance.MajorGrade2;
			if (Lang == "RU")
				Grade = MenuLang.MajorGrade2RU;
			else if (Lang == "UA")
				Grade = MenuLang.MajorGrade2UA;
			else
				Grade = "Major Grade2";
		}
		else if (Experience >= GameInfo.LieutenantColonelXP && Experience < GameInfo.LieutenantColonelGrade1XP)
		{
			PlayerLevel = 17;
			XPToGetNextLevel = GameInfo.LieutenantColonelGrade1XP;
			PlayerRank = GameInfo.Instance.LieutenantColonel;
			if (Lang == "RU")
				Grade = MenuLang.LieutenantColonelRU;
			else if (Lang == "UA")
				Grade = MenuLang.LieutenantColonelUA;
			else
				Grade = "Lieutenant Colonel";
		}
		else if (Experience >= GameInfo.LieutenantColonelGrade1XP && Experience < GameInfo.LieutenantColonelGrade2XP)
		{
			PlayerLevel = 18;
			XPToGetNextLevel = GameInfo.LieutenantColonelGrade2XP;
			PlayerRank = GameInfo.Instance.LieutenantColonelGrade1;
			if (Lang == "RU")
				Grade = MenuLang.LieutenantColonelGrade1RU;
			else if (Lang == "UA")
				Grade = MenuLang.LieutenantColonelGrade1UA;
			else
				Grade = "Lieutenant Colonel Grade1";
		}
		else if (Experience >= GameInfo.LieutenantColonelGrade2XP && Experience < GameInfo.ColonelXP)
		{
			PlayerLevel = 19;
			XPToGetNextLevel = GameInfo.ColonelXP;
			PlayerRank = GameInfo.Instance.LieutenantColonelGrade2;
			if (Lang == "RU")
				Grade = MenuLang.LieutenantColonelGrade2RU;
			else if (Lang == "UA")
				Grade = MenuLang.LieutenantColonelGrade2UA;
			else
				Grade = "Lieutenant Colonel Grade2";
		}
		else if (Experience >= GameInfo.ColonelXP && Experience < GameInfo.ColonelGrade1XP)
		{
			PlayerLevel = 20;
			XPToGetNextLevel = GameInfo.ColonelGrade1XP;
			PlayerRank = GameInfo.Instance.Colonel;
			if (Lang == "RU")
				Grade = MenuLang.ColonelRU;
			else if (Lang == "UA")
				Grade = MenuLang.ColonelUA;
			else
				Grade = "Colonel";
		}
		else if (Experience >= GameInfo.ColonelGrade1XP && Experience < GameInfo.ColonelGrade2XP)
		{
			PlayerLevel = 21;
			XPToGetNextLevel = GameInfo.ColonelGrade2XP;
			PlayerRank = GameInfo.Instance.ColonelGrade1;
			if (Lang == "RU")
				Grade = MenuLang.ColonelGrade1RU;
			else if (Lang == "UA")
				Grade = MenuLang.ColonelGrade1UA;
			else
				Grade = "Colonel Grade1";
		}
		else if (Experience >= GameInfo.ColonelGrade2XP && Experience < GameInfo.BrigaderXP)
		{
			PlayerLevel = 22;
			XPToGetNextLevel = GameInfo.BrigaderXP;
			PlayerRank = GameInfo.Instance.ColonelGrade2;
			if (Lang == "RU")
				Grade = MenuLang.ColonelGrade2RU;
			else if (Lang == "UA")
				Grade = MenuLang.ColonelGrade2UA;
			else
				Grade = "Colonel Grade2";
		}
		else if (Experience >= GameInfo.BrigaderXP && Experience < GameInfo.MajorGeneralXP)
		{
			PlayerLevel = 23;
			XPToGetNextLevel = GameInfo.MajorGeneralXP;
			PlayerRank = GameInfo.Instance.Brigader;
			if (Lang == "RU")
				Grade = MenuLang.BrigaderRU;
			else if (Lang == "UA")
				Grade = MenuLang.BrigaderUA;
			else
				Grade = "Brigader";
		}
		else if (Experience >= GameInfo.MajorGeneralXP && Experience < GameInfo.LieutenantGeneralXP)
		{
			PlayerLevel = 24;
			XPToGetNextLevel = GameInfo.LieutenantGeneralXP;
			PlayerRank = GameInfo.Instance.MajorGeneral;
			if (Lang == "RU")
				Grade = MenuLang.MajorGeneralRU;
			else if (Lang == "UA")
				Grade = MenuLang.MajorGeneralUA;
			else
				Grade = "Major General";
		}
		else if (Experience >= GameInfo.LieutenantGeneralXP && Experience < GameInfo.GeneralXP)
		{
			PlayerLevel = 25;
			XPToGetNextLevel = GameInfo.GeneralXP;
			PlayerRank = GameInfo.Instance.LieutenantGeneral;
			if (Lang == "RU")
				Grade = MenuLang.LieutenantGeneralRU;
			else if (Lang == "UA")
				Grade = MenuLang.LieutenantGeneralUA;
			else
				Grade = "Lieutenant General";
		}
		else if (Experience >= GameInfo.GeneralXP && Experience < GameInfo.CommanderXP)
		{
			PlayerLevel = 26;
			XPToGetNextLevel = GameInfo.CommanderXP;
			PlayerRank = GameInfo.Instance.General;
			if (Lang == "RU")
				Grade = MenuLang.GeneralRU;
			else if (Lang == "UA")
				Grade = MenuLang.GeneralUA;
			else
				Grade = "General";
		}
		else if (Experience >= GameInfo.CommanderXP && Experience < GameInfo.MarshalXP)
		{
			PlayerLevel = 27;
			XPToGetNextLevel = GameInfo.MarshalXP;
			PlayerRank = GameInfo.Instance.Marshal;
			if (Lang == "RU")
				Grade = MenuLang.MarshalRU;
			else if (Lang == "UA")
				Grade = MenuLang.MarshalUA;
			else
				Grade = "Marshal";
		}
		else if (Experience >= GameInfo.MarshalXP && Experience < GameInfo.FieldmarshalXP)
		{
			PlayerLevel = 28;
			XPToGetNextLevel = GameInfo.FieldmarshalXP;
			PlayerRank = GameInfo.Instance.Fieldmarshal;
			if (Lang == "RU")
				Grade = MenuLang.FieldmarshalRU;
			else if (Lang == "UA")
				Grade = MenuLang.FieldmarshalUA;
			else
				Grade = "Fieldmarshal";
		}
		else if (Experience >= GameInfo.FieldmarshalXP)
		{
			PlayerLevel = 29;
			XPToGetNextLevel = GameInfo.GeneralissimoXP;
			PlayerRank = GameInfo.Instance.Generalissimo;
			if (Lang == "RU")
				Grade = MenuLang.GeneralissimoRU;
			else if (Lang == "UA")
				Grade = MenuLang.GeneralissimoUA;
			else
				Grade = "Generalissimo";
		}

	}

	/// <summary>
	/// Needs a vp_MPConnection on the same GameObject. StayConnected is set before Connect is
	/// called.
	/// </summary>
	public void ConnectToLobby()
	{
		vp_MPConnection.StayConnected = true;
		GetComponent<vp_MPConnection>().Connect();
	}

	/// <summary>
	/// Only pauses that component's connection timer. Nothing here disconnects.
	/// </summary>
	public void StopConnecting()
	{
		GetComponent<vp_MPConnection>().m_ConnectionTimer.Paused = true;
	}

	/// <summary>
	/// Requires being in a room. TryGetValue leaves a missing key's value null. The string casts
	/// then yield null, but unboxing null to bool throws, so the room must carry a bool
	/// "NoRotation".
	/// </summary>
	public void StartGame()
	{
		object mapNameObj;
		PhotonNetwork.room.customProperties.TryGetValue("NM", out mapNameObj);

		object modeNameObj;
		PhotonNetwork.room.customProperties.TryGetValue("type", out modeNameObj);

		object masterIDObj;
		PhotonNetwork.room.customProperties.TryGetValue("MasterID", out masterIDObj);

		object passwObj;
		PhotonNetwork.room.customProperties.TryGetValue("Pass", out passwObj);

		object NoChangeObj;
		PhotonNetwork.room.customProperties.TryGetValue("NoRotation", out NoChangeObj);


		// The statics are written before the load, so the next scene can read this room's mode,
		// map, master and password.
		GameMode = (string)modeNameObj;
		GameMap = (string)mapNameObj;
		MasterID = (string)masterIDObj;
		RoomPassw = (string)passwObj;
		NotChangeMap = (bool)NoChangeObj;

        // Unity's object test on both references skips the panel when the lobby or panel is
        // missing or destroyed.
        if (PLobby.Instance && PLobby.Instance.LoadingPanel)
        {
            PLobby.Instance.LoadingPanel.SetActive(true);
        }

		// The same LevelName is loaded for every room; the chosen map travels only through
		// GameMap.
		PhotonNetwork.LoadLevel(LevelName);
	}

	void OnApplicationQuit()
	{
		// Scene index 1 is the one ExitGame treats as holding Timer and TeamRespawn. Only there
		// are the final analytics events sent, and each sender is skipped when its instance is
		// absent.
		if (Application.loadedLevel == 1)
		{
			if (LevelAnalytics.Instance)
			{
				LevelAnalytics.Instance.SendLastEnd();
				LevelAnalytics.Instance.SendLastEvent();
			}

			if (GoldAnalytics.Instance)
			{
				GoldAnalytics.Instance.SendLastEvent();
			}
		}
	}

	void OnApplicationPause( bool pauseStatus)
	{
        // On resume, CheckConnection runs one second later. It is invoked by name, so renaming
        // that method would silently stop this check.
        if (pauseStatus == false)
        {
			Invoke("CheckConnection", 1f);
        }
	}

	public void CheckConnection()
	{
		// Starts QuitGameOnPause only when the room was lost while scene 1 is loaded. In other
		// scenes a missing room changes nothing here.
		if(!PhotonNetwork.inRoom && Application.loadedLevel == 1)
		{
			StartCoroutine(QuitGameOnPause());
		}
	}

	/// <summary>
	/// In scene 1 this resets the timer to 7:00 and both respawn counts to 21 followed by
	/// RenewData, refills ammo and sets RestartLevel; those singletons must exist there. In any
	/// other scene it only leaves the room. RoomPassw is cleared either way, and no scene is loaded
	/// here.
	/// </summary>
	public void ExitGame()
	{
		if (Application.loadedLevel == 1)
		{
			if (PhotonNetwork.inRoom)
			{
				PhotonNetwork.LeaveRoom();
			}

			Timer.Instance.Minutes = 7;
			Timer.Instance.Seconds = 0;

			TeamRespawn.Instance.RespawnTerror = 21;
			TeamRespawn.Instance.RespawnContra = 21;
			TeamRespawn.Instance.RenewData();

			LobbyInventory.AddAllAmmo();

			RestartLevel = true;
		}
		else
		{
			if (PhotonNetwork.inRoom)
			{
				PhotonNetwork.LeaveRoom();
			}
		}

		RoomPassw = string.Empty;
	}

	/// <summary>
	/// This runs entirely on its first step: it ends with yield break, so no yield happens. It
	/// disconnects, sets respawns to 30 instead of ExitGame's 21, then loads scene 0.
	/// </summary>
	public IEnumerator QuitGameOnPause()
	{
		PhotonNetwork.Disconnect();

		// Resets the round state without checking the loaded scene, since CheckConnection starts
		// this only in scene 1.
		Timer.Instance.Minutes = 7;
		Timer.Instance.Seconds = 0;

		TeamRespawn.Instance.RespawnTerror = 30;
		TeamRespawn.Instance.RespawnContra = 30;
		TeamRespawn.Instance.RenewData();

		LobbyInventory.AddAllAmmo();

		RestartLevel = true;
		Advertiser.Instance.needToShow = true;
		RoomPassw = string.Empty;

		Application.LoadLevel(0);

		yield break;
	}

	/// <summary>
	/// Calls ExitGame first so the room is left before Disconnect. It then sets needToShow and
	/// clears the error state before loading scene 0.
	/// </summary>
	public void QuitGame()
	{
		ExitGame();
		Advertiser.Instance.needToShow = true;
		ClearErrorFlags();

		PhotonNetwork.Disconnect();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// A master client still in the room hides it from listings before leaving. Unlike QuitGame,
	/// this neither disconnects nor sets needToShow before loading scene 0.
	/// </summary>
	public void CriticalQuitGame()
	{
		if(PhotonNetwork.inRoom && PhotonNetwork.isMasterClient)
		{
			PhotonNetwork.room.visible = false;
		}

		ExitGame();
		ClearErrorFlags();

		Application.LoadLevel(0);
	}

	/// <summary>
	/// Resets retry state: ErrorConnection off, TryConnectionsToRoom back to 1, the connecting
	/// panel hidden when a lobby exists. The lobby state is set to ConnectingRoom even when no
	/// lobby instance is present.
	/// </summary>
	public void ClearErrorFlags()
	{
		ErrorConnection = false;
		TryConnectionsToRoom = 1;
		if(PLobby.Instance)
		{
			PLobby.Instance.ConnectingPanel.SetActive(false);
		}
		PLobby.MyLoobyState = PLobbyState.ConnectingRoom;
	}
}
