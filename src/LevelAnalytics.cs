using UnityEngine;

/// <summary>
/// Logs in-round events: ammo and grenade buys, kills, and round start, end and minute marks. It
/// keeps its own Event, separate from GoldAnalytics.Event, so each class sends its own first and
/// last event.
/// </summary>
public class LevelAnalytics : MonoBehaviour
{
    /// <summary>
    /// Empty until the first log call in this class. Afterwards it holds the latest event name for
    /// SendLastEvent.
    /// </summary>
    public string Event = string.Empty;

    
    public static LevelAnalytics Instance { get; private set; }

    void Start()
    {
        // Assigned in Start, so it is null before this component's first frame. The last instance
        // to start replaces any earlier one.
        Instance = this;
    }

    /// <summary>
    /// Сумма полученного серебра по завершению карты
    /// </summary>
    /// <param name="num">Сумма</param>
    /// <param name="MapName">Название карты</param>
    public void LogGetSilver(int num, string MapName)
    {
        // The label is the bare map name, without the "map_" prefix GoldAnalytics.LogGetSilver
        // adds, so the two show up as different labels.
        Analytics.gua.sendEventHit("Money", "SilverGained", MapName, num);
        // The empty check only decides whether the NewEvent hit is also sent. The stored name is
        // the same either way.
        if (Event == string.Empty)
        {
            Event = "SilverGained";
            SendFirstEvent(Event);
        }
        else Event = "SilverGained";
    }

    /// <summary>
    /// Покупка амуниции за золото
    /// </summary>
    public void LogByAmmoInGameInGold()
    {
        // The value is always 1, so this counts purchases rather than gold amounts.
        Analytics.gua.sendEventHit("Money", "GoldSpend", "ammo", 1);
        if (Event == string.Empty)
        {
            Event = "GoldSpend";
            SendFirstEvent(Event);
        }
        else Event = "GoldSpend";
    }

    /// <summary>
    /// Сумма потраченного серебра за покупку амуниции
    /// </summary>
    /// <param name="Price">Сумма</param>
    public void LogByAmmoSilver(int Price)
    {
        Analytics.gua.sendEventHit("Money", "SilverSpend", "ammo", Price);
        if (Event == string.Empty)
        {
            Event = "SilverSpend";
            SendFirstEvent(Event);
        }
        else Event = "SilverSpend";
    }
    /// <summary>
    /// Сумма потраченного серебра на покупку гранат
    /// </summary>
    /// <param name="Price">Сумма</param>
    public void LogByGrenadeSilver(int Price)
    {
        Analytics.gua.sendEventHit("Money", "SilverSpend", "grenade", Price);
        if (Event == string.Empty)
        {
            Event = "SilverSpend";
            SendFirstEvent(Event);
        }
        else Event = "SilverSpend";
    }

    /// <summary>
    /// Количество убитых на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    public void LogKillMap(string Map, string Weapoon)
    {
        // Kills by weapon share one action, "Kills_" + weapon. The label separates this per-map
        // count from the "body" and "head" counts below.
        Analytics.gua.sendEventHit("Weapon", "Kills_" + Weapoon, Map, 1);
        if (Event == string.Empty)
        {
            Event = "Kills_" + Map;
            SendFirstEvent(Event);
        }
        else Event = "Kills_" + Map;
    }

    /// <summary>
    /// Количество убитых выбранным оружием
    /// </summary>
    /// <param name="Weapoon">Название оружия</param>
    public void LogKillWeapoon(string Weapoon)
    {
        Analytics.gua.sendEventHit("Weapon", "Kills_" + Weapoon, "body", 1);
        if (Event == string.Empty)
        {
            Event = "Kills_" + Weapoon;
            SendFirstEvent(Event);
        }
        else Event = "Kills_" + Weapoon;
    }

    /// <summary>
    /// Количество убитых в голову выбранным оружием
    /// </summary>
    /// <param name="Weapoon">Название оружия</param>
    public void LogHeadshootWeapoon(string Weapoon)
    {
        Analytics.gua.sendEventHit("Weapon", "Kills_" + Weapoon, "head", 1);
        if (Event == string.Empty)
        {
            Event = "Kills_" + Weapoon;
            SendFirstEvent(Event);
        }
        else Event = "Kills_" + Weapoon;
    }

    /// <summary>
    /// Запуск раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    public void LogStartRoundOnMap(string Map, string GameMode)
    {
        // Only the map goes into the hit; the game mode is kept only in Event. For example, "Dust"
        // and "TDM" give "Dust_TDM".
        Analytics.gua.sendEventHit("Map", "Start", Map, 1);
        if (Event == string.Empty)
        {
            Event = Map  + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }


    /// <summary>
    /// Вторая минута раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    /// <param name="Silver">Количество серебра</param>
    public void LogGame2Min(string Map, string GameMode, int Silver)
    {
        // The action is map and mode joined, e.g. "Dust_TDM". The value is the silver amount at
        // that minute mark, not a count.
        Analytics.gua.sendEventHit("Map", Map + "_" + GameMode, "time2", Silver);
        if (Event == string.Empty)
        {
            Event = Map + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }

    /// <summary>
    /// Третья минута раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    /// <param name="Silver">Количество серебра</param>
    public void LogGame3Min(string Map, string GameMode, int Silver)
    {
        Analytics.gua.sendEventHit("Map",  Map + "_" + GameMode, "time3", Silver);
        if (Event == string.Empty)
        {
            Event = Map + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }

    /// <summary>
    /// Четвёртая минута раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    /// <param name="Silver">Количество серебра</param>
    public void LogGame4Min(string Map, string GameMode, int Silver)
    {
        Analytics.gua.sendEventHit("Map", Map + "_" + GameMode, "time4", Silver);
        if (Event == string.Empty)
        {
            Event = Map + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }


    /// <summary>
    /// Пятая минута раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    /// <param name="Silver">Количество серебра</param>
    public void LogGame5Min(string Map, string GameMode, int Silver)
    {
        Analytics.gua.sendEventHit("Map", Map + "_" + GameMode, "time5", Silver);
        if (Event == string.Empty)
        {
            Event = Map + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }

    /// <summary>
    /// Завершение раунда на выбранной карте
    /// </summary>
    /// <param name="Map">Название карты</param>
    public void LogEndRoundOnMap(string Map, string GameMode)
    {
        // As with the start hit, the mode is not sent, so start and end hits can be paired per map
        // only.
        Analytics.gua.sendEventHit("Map", "End", Map, 1);
        if (Event == string.Empty)
        {
            Event = Map + "_" + GameMode;
            SendFirstEvent(Event);
        }
        else Event = Map + "_" + GameMode;
    }

    /// <summary>
    /// Отправка первого события
    /// </summary>
    public void SendFirstEvent(string Event)
    {
        Analytics.gua.sendEventHit("Screen", "NewEvent", Event, 1);
    }

    /// <summary>
    /// Отправка последнего события перед вылетом
    /// </summary>
    public void SendLastEvent()
    {
        // Only the scene at build index 1 is reported, so calls made while another scene is loaded
        // send nothing.
        if (Application.loadedLevel == 1)
            Analytics.gua.sendEventHit("Screen", "LastEvent", Event, 1);
    }

    /// <summary>
    /// Отправка последнего события перед выходом из игры
    /// </summary>
    public void SendLastEnd()
    {
        if (Application.loadedLevel == 1)
        {
            // Priority order is the team selection screen, then the leaderboard, else "GameLevel".
            // This overwrites Event, so a later SendLastEvent reports the same label.
            if (ChooseComand.Instance)
                Event = "LobbyStartRound";
            else if (LeedBoard.Instance)
                Event = "LeedBoard";
            else Event = "GameLevel";
            Analytics.gua.sendEventHit("Screen", "LastEnd", Event, 1);
        }
    }

    /// <summary>
    /// Отправка лвла
    /// </summary>
    public void SendPlayerLevel()
    {
        // Same slot indexes as GoldAnalytics; both classes write these metrics from GameInfo.
        Analytics.gua.addCustomMetric(1, GameInfo.PlayerLevel);
    }
    /// <summary>
    /// Отправка коичества покупок на реальные деньги
    /// </summary>
    public void SendTotalByedGoods()
    {
        Analytics.gua.addCustomMetric(2, GameInfo.GoodsByed);
    }

    
    /// <summary>
    /// Отправка суммы по тратам за золото
    /// </summary>
    public void SendTotalSpendGold()
    {
        Analytics.gua.addCustomMetric(3, GameInfo.GoldSpend);
    }

    /// <summary>
    /// Отправка количества раундов
    /// </summary>
    public void SendTotalRounds()
    {
        Analytics.gua.addCustomMetric(4, GameInfo.TotalRounds);
    }

}
