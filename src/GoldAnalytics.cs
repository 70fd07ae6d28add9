using System;
using UnityEngine;

/// <summary>
/// Привязывает фиксированные события в игре к аналитике
/// </summary>
public class GoldAnalytics : MonoBehaviour
{
    /// <summary>
    /// Time.time when the last rewarded video started. 0 means no video is waiting for a shop
    /// visit. LogStartAD sets it and LogOpenShopAfterAD clears it.
    /// </summary>
    public float TimeToOpenShop;
    /// <summary>
    /// Name of the most recent logged event. It is empty only until the first log call, and that
    /// first call is what sends the single NewEvent hit. SendLastEvent reports whatever value is
    /// held here.
    /// </summary>
    public string Event = string.Empty;

    /// <summary>
    /// Assigned in Start, so it is null for anything that runs before this component's first frame.
    /// The last instance to start replaces any earlier one.
    /// </summary>
    public static GoldAnalytics Instance { get; private set; }

    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// Сумма полученного золота по просмотру видео-рекламы
    /// </summary>
    /// <param name="num">Сумма</param>
    public void LogOpenWatchRewardVideo(int num)
    {
        Analytics.gua.sendEventHit("Money", "GoldGained", "ads", num);
        // Both branches store the same name. The empty check only decides whether this is the
        // first event, which then also gets a NewEvent hit sent after the money hit.
        if (Event == string.Empty)
        {
            Event = "GoldGained";
            SendFirstEvent(Event);
        }
        else Event = "GoldGained";
    }

    /// <summary>
    /// Сумма купленного золота
    /// </summary>
    /// <param name="num">Сумма</param>
    public void LogByGold(int num)
    {
        Analytics.gua.sendEventHit("Money", "GoldGained", "buy", num);
        if (Event == string.Empty)
        {
            Event = "GoldGained";
            SendFirstEvent(Event);
        }
        else Event = "GoldGained";
    }

    /// <summary>
    /// Сумма потраченного золота за покупку оружия
    /// </summary>
    /// <param name="num">Сумма</param>
    public void LogByWeapoonInGold(int num)
    {
        Analytics.gua.sendEventHit("Money", "GoldSpend", "weapons", num);
        if (Event == string.Empty)
        {
            Event = "GoldSpend";
            SendFirstEvent(Event);
        }
        else Event = "GoldSpend";
    }

    /// <summary>
    /// Сумма потраченного золота за покупку скинов
    /// </summary>
    /// <param name="num">Сумма</param>
    public void BySkin(int num, string Skin)
    {
        // The label carries the skin name, so "skin_" + "Red" gives "skin_Red" and each skin is
        // counted separately under GoldSpend.
        Analytics.gua.sendEventHit("Money", "GoldSpend", "skin_" + Skin, num);
        if (Event == string.Empty)
        {
            Event = "GoldSpend";
            SendFirstEvent(Event);
        }
        else Event = "GoldSpend";
    }

    /// <summary>
    /// Сумма потраченного золота за аренду оружия
    /// </summary>
    /// <param name="num">Сумма</param>
    public void RentWeapoon(int num, string Weapoon)
    {
        Analytics.gua.sendEventHit("Money", "GoldSpend", "rent_" + Weapoon, num);
        if (Event == string.Empty)
        {
            Event = "GoldSpend";
            SendFirstEvent(Event);
        }
        else Event = "GoldSpend";
    }

    /// <summary>
    /// Сумма полученного серебра по завершению карты
    /// </summary>
    /// <param name="num">Сумма</param>
    /// <param name="MapName">Название карты</param>
    public void LogGetSilver(int num, string MapName)
    {
        Analytics.gua.sendEventHit("Money", "SilverGained", "map_" + MapName, num);
        if (Event == string.Empty)
        {
            Event = "SilverGained";
            SendFirstEvent(Event);
        }
        else Event = "SilverGained";
    }

    /// <summary>
    /// Количество убитых в текущем раунде
    /// </summary>
    /// <param name="num">Количество</param>
    public void LogNumDead(int num)
    {
        Analytics.gua.sendEventHit("Map", "Dead", string.Empty, num);
        if (Event == string.Empty)
        {
            Event = "Dead";
            SendFirstEvent(Event);
        }
        else Event = "Dead";
    }

    /// <summary>
    /// Сумма потраченного серебра на покупку нового оружия
    /// </summary>
    /// <param name="Price">Сумма</param>
    /// <param name="Weapoon">Название оружия</param>
    public void LogByWeapoonSilver(int Price, string Weapoon)
    {
        Analytics.gua.sendEventHit("Money", "SilverSpend", "Weapoons_" + Weapoon, Price);
        if (Event == string.Empty)
        {
            Event = "SilverSpend";
            SendFirstEvent(Event);
        }
        else Event = "SilverSpend";
    }
    /// <summary>
    /// Сумма потраченного серебра на улучшение оружия
    /// </summary>
    /// <param name="NumUpdate">Сумма</param>
    /// <param name="Weapoon">Название оружия</param>
    public void LogByUpdateWeapoonSilver(int NumUpdate, string Weapoon)
    {
        Analytics.gua.sendEventHit("Money", "SilverSpend", "Updates_" + Weapoon, NumUpdate);
        if (Event == string.Empty)
        {
            Event = "SilverSpend";
            SendFirstEvent(Event);
        }
        else Event = "SilverSpend";
    }

    /// <summary>
    /// Открытие магазина
    /// </summary>
    public void LogOpenShop()
    {
        Analytics.gua.sendEventHit("Screen", "Shop", string.Empty, 1);
        if (Event == string.Empty)
        {
            Event = "Shop";
            SendFirstEvent(Event);
        }
        else Event = "Shop";
    }
    /// <summary>
    /// Вывод первого события из игры
    /// </summary>
    /// <param name="Event">text</param>
    public void SendFirstEvent(string Event)
    {
        // The log methods of this class call this only on their first call, while Event was still
        // empty.
        Analytics.gua.sendEventHit("Screen", "NewEvent", Event, 1);
    }

    /// <summary>
    /// Вывод последнего события видимого пользователю и ведущего к вылету
    /// </summary>
    public void SendLastEvent()
    {
        // Unlike LevelAnalytics.SendLastEvent there is no scene check, so the current Event is
        // sent whatever scene is loaded.
        Analytics.gua.sendEventHit("Screen", "LastEvent", Event, 1);
    }

    /// <summary>
    /// Вывод последнего события перед выходом из игры
    /// </summary>
    public void SendLastEnd(string Event)
    {
        // Only the scene at build index 0 is reported here; LevelAnalytics.SendLastEnd covers
        // index 1.
        if (Application.loadedLevel == 0)
        {
            // Checks run in priority order: an open shop category wins over the lobby state, and
            // "ShowVideoScreen" is used when neither object exists. The label is always chosen
            // here, replacing the value passed in.
            if (LobbyShop.Instance && LobbyShop.ShopInterface.SelectedCategory != LobbyShopInterface.MyCategory.None)
                Event = "ShopWindow";
            else if (PLobby.Instance)
                Event = PLobby.MyLoobyState.ToString();
            else Event = "ShowVideoScreen";
            Analytics.gua.sendEventHit("Screen", "LastEnd", Event, 1);
        }
    }

    /// <summary>
    /// Отображение видео с просмотром рекламы
    /// </summary>
    public void LogStartAD()
    {
        Analytics.gua.sendEventHit("Reward", "Start", string.Empty, 1);
        // Stored so LogOpenShopAfterAD can measure seconds until the shop opens. A second ad
        // before that visit restarts the clock.
        TimeToOpenShop = Time.time;
        if (Event == string.Empty)
        {
            Event = "StartAD";
            SendFirstEvent(Event);
        }
        else Event = "StartAD";
    }

    /// <summary>
    /// Вычисляем время от начала видео до открытия магазина
    /// </summary>
    public void LogOpenShopAfterAD()
    {
        // Zero means no ad is pending, so a shop visit without a preceding ad sends nothing.
        if (TimeToOpenShop != 0)
        {
            // Seconds rounded to a whole number: an ad at 12.3 s and the shop at 47.9 s send 36.
            Analytics.gua.sendEventHit("Reward", "OpenShop", string.Empty, Mathf.RoundToInt(Time.time - TimeToOpenShop));
            if (Event == string.Empty)
            {
                Event = "OpenShop";
                SendFirstEvent(Event);
            }
            else Event = "OpenShop";
            // Reset so only the first shop visit after each ad is timed.
            TimeToOpenShop = 0;
        }
    }

    /// <summary>
    /// Отправка лвла
    /// </summary>
    public void SendPlayerLevel()
    {
        // Metric slots 1 to 4 carry the same GameInfo values in LevelAnalytics, so keep the
        // indexes matched between the two classes.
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

    /// <summary>
    /// Отправка метрики просмотров рекламы
    /// </summary>
    public void SendTotalWatchRewards()
    {
        Analytics.gua.addCustomMetric(5, GameInfo.WatchedRewards);
    }

    /// <summary>
    /// Отправка даты первого запуска
    /// </summary>
    public void SendFirstLaunchDate()
    {
        Analytics.gua.addCustomDimension(1, DateTime.Now.ToString());
    }

}
