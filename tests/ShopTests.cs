/*
 * Checks the shop and analytics wiring: touched buttons queueing SDK events, store price strings
 * split into number and currency, promotion day and midnight timing, view and click counts in
 * PlayerPrefs, push-notification rewards, and the SWRVE_ON switch. Most tests add a SwrveComponent
 * after TestScene.Reset and read the SDK's EventQueue through Queue, so they assert on the order
 * of its entries. Shop builds inactive buttons so each item's labels exist before the button
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Reads the live list each time, so it sees events queued since the last access; it needs
    /// SwrveComponent.Instance to exist.
    /// </summary>
    static IList<Swrve.SwrveEvent> Queue { get { return SwrveComponent.Instance.SDK.EventQueue; } }

    /// <summary>
    /// An inactive shop button at (x, y) with a renderer and the labels its item writes to.
    /// </summary>
    static ShopButton Shop(string remoteName, float x = 200, float y = 200)
    {
        ShopButton button = TestScene.Button<ShopButton>(x, y);
        button.gameObject.AddComponent<MeshRenderer>();
        button.customizedPayload = new CustomizedPayload();
        button.AdditionalSwrveEvents = new AdditionalSwrveEvent[0];
        button.shopItem = new ShopItem { remoteName = remoteName, priceText = TestScene.Text("price"),
            promotionTimer = TestScene.Text("timer"), promotionPriceText = TestScene.Text("promotion price") };
        // The promotion price label gets its own parent, whose activeSelf the tests read to see
        // whether the promotion block is shown.
        button.shopItem.promotionPriceText.transform.parent = new GameObject("promotion").transform;
        return button;
    }

    [Fact]
    public void MenuButtonTouchSendsItsEventAndTheAdditionalOnes()
    {
        TestScene.Reset();
        SwrveComponent swrve = TestScene.Add<SwrveComponent>();
        // Removes any events file left from earlier runs, since the test checks that the file is
        // absent after 30 seconds.
        System.IO.File.Delete(swrve.eventsFile);
        TestScene.InputManager();
        GoToSelector button = TestScene.Button<GoToSelector>(100, 100);
        button.OtherMenu = TestScene.Inactive("customize");
        button.Parent = new GameObject("garage");
        button.selector = TestScene.Add<CarButtonNext>().gameObject;
        button.SWRVE_name = "paint";
        button.PrefixArray.Add("menu");
        button.UIEventSufix = SWRVE_EventsManager.UiInterfaceSufix.CLICK;
        button.customizedPayload = new CustomizedPayload();
        button.customizedPayload.list_of_payloads.Add(new PayloadsType { key = "car", value = "3" });
        // ExtraGameModeSpecifed puts the current mode, Endless after Reset, before this event's
        // own prefix.
        AdditionalSwrveEvent extra = new AdditionalSwrveEvent { ExtraGameModeSpecifed = true, customizedPayload = new CustomizedPayload(),
            UIEventSufix = SWRVE_EventsManager.UiInterfaceSufix.SHOW };
        extra.PrefixArray.Add("shop");
        button.AdditionalSwrveEvents = new[] { extra };
        button.gameObject.SetActive(true);

        TestScene.Touch(100, 100);

        Assert.True(button.OtherMenu.activeSelf);
        // The main name joins prefix "menu", parent "garage", other menu "customize", SWRVE_name
        // "paint" and the suffix. The extra event becomes "endless" plus "shop" plus "show".
        Assert.Equal(new[] { "ui.menu.garage.customize.paint.click", "ui.endless.shop.show" }, Queue.Select(e => e.name));
        Assert.Equal("3", Queue[0].payload["car"]);
        Assert.Empty(Queue[1].payload);

        // After 30 seconds of frames nothing is written yet. After 60 the file holds the event and
        // the queue is empty, so the queue is flushed to the file between those times.
        EngineDriver.RunFrame(30);
        Assert.False(System.IO.File.Exists(swrve.eventsFile));
        EngineDriver.RunFrame(30);
        Assert.Contains("ui.menu.garage.customize.paint.click", System.IO.File.ReadAllText(swrve.eventsFile));
        Assert.Empty(Queue);
    }

    [Fact]
    public void UserCurrenciesWaitForTheSdkAndCurrencyGivenIsQueued()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        SWRVE_Attributes_Manager attributes = SingletonBehaviour<SWRVE_Attributes_Manager>.instance;
        // Before the first frame the SDK has not started, so this call queues nothing.
        attributes.UpdateUserCurrencies();
        Assert.Empty(Queue);

        EngineDriver.RunFrame();
        GameSettings.nitro = 4;
        attributes.UpdateUserCurrencies();
        SingletonBehaviour<SWRVE_Currencies>.instance.Gold(50);

        Assert.Equal("user", Queue[0].type);
        Assert.Equal("4", Queue[0].payload["nitro"]);
        Assert.Equal(GameSettings.health.ToString(), Queue[0].payload["health"]);
        // The currency event follows the user event, named after the currency, with the amount as
        // a string.
        Assert.Equal(("currency_given", "gold", "50"), (Queue[1].type, Queue[1].name, Queue[1].payload["amount"]));
    }

    [Fact]
    public void ShopButtonStartTurnsPromotionOnAndShowsTheTimeLeftToMidnight()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        ShopController controller = SingletonBehaviour<ShopController>.instance;
        // Turns the promotion on without the day rule applying.
        controller.forcePromotionAll = true;
        MainMenuControler menu = TestScene.Add<MainMenuControler>();
        menu.specialOfferNotify = TestScene.Inactive("offer");
        // Cleared first so the assert sees the flag set by the buttons' start, not left from an
        // earlier test.
        MainMenuControler.promotion = false;
        ShopButton gold = Shop("gold");
        ShopButton saveMe = Shop("save_me", 300);
        gold.gameObject.SetActive(true);
        saveMe.gameObject.SetActive(true);

        EngineDriver.RunFrame();

        // The promoted gold item switches to its "_sp50" product; save_me keeps its own product
        // and its promotion block stays hidden.
        Assert.Equal("gold_sp50", gold.shopItem.remoteProduct);
        Assert.True(MainMenuControler.promotion && menu.specialOfferNotify.activeSelf);
        Assert.Equal("save_me", saveMe.shopItem.remoteProduct);
        Assert.False(saveMe.shopItem.promotionPriceText.transform.parent.gameObject.activeSelf);
        Assert.Equal(new[] { gold, saveMe }, controller.shopButtons);
        // The timer reads hours, minutes and seconds to midnight with a trailing space: at
        // 22:00:00 it shows "2h 0m 0s ". Up to 2 seconds of drift is allowed.
        Match shown = Regex.Match(gold.shopItem.promotionTimer.text, @"^(\d+)h ([0-5]?\d)m ([0-5]?\d)s $");
        Assert.True(shown.Success, gold.shopItem.promotionTimer.text);
        int seconds = int.Parse(shown.Groups[1].Value) * 3600 + int.Parse(shown.Groups[2].Value) * 60 + int.Parse(shown.Groups[3].Value);
        Assert.InRange(seconds - (86400 - (int)DateTime.Now.TimeOfDay.TotalSeconds), 0, 2);

        // Without the switch the promotion follows its day rule.
        controller.forcePromotionAll = false;
        ShopButton other = Shop("gold", 400);
        other.gameObject.SetActive(true);
        EngineDriver.RunFrame();
        // The day rule promotes when 1 + DayOfYear divides by 7; day 6 gives 7 and is promoted,
        // day 7 gives 8 and is not.
        Assert.Equal((1 + DateTime.Now.DayOfYear) % 7 == 0, other.shopItem.promotionOn);
    }

    [Fact]
    public void StorePriceStringsAreSplitIntoPriceAndCurrency()
    {
        TestScene.Reset();
        ShopButton button = Shop("gold");

        // "$1.99" splits into number "1.99" and currency "$", and the price is marked as set.
        button.ChangePrice("$1.99");
        Assert.Equal(("$1.99", "1.99", "$", true), (button.shopItem.priceText.text, button.shopItem.price, button.shopItem.currency, button.priceSet));

        // The promotion price is trimmed; the comma stays in the number, and the currency after
        // the number is still found.
        button.InitialChangePromotionPrice(" 1,99 € ");
        Assert.Equal(("1,99 €", "1,99", "€"), (button.shopItem.promotionPriceText.text, button.shopItem.price, button.shopItem.currency));

        // With PureOffer on, ChangePrice leaves price at the promotion's "1,99".
        button.PureOffer = true;
        button.ChangePrice("$5.00");
        Assert.Equal("1,99", button.shopItem.price);
    }

    [Fact]
    public void ShopButtonCountsViewsAndClicksAndSendsStoreEvents()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        TestScene.InputManager();
        ShopButton button = Shop("gold");
        button.gameObject.SetActive(true);
        EngineDriver.RunFrame();
        // The touch counts a click and queues store.start_purchase between two views.
        TestScene.Touch(200, 200);

        // Hidden, then seen again: a second view.
        button.GetComponent<Renderer>().enabled = false;
        EngineDriver.RunFrame();
        button.GetComponent<Renderer>().enabled = true;
        EngineDriver.RunFrame();
        EngineDriver.RunFrame();

        Assert.Equal(2, PlayerPrefs.GetInt("showItemCountgold"));
        Assert.Equal(1, PlayerPrefs.GetInt("showItemClickedgold"));
        Assert.Equal(new[] { "store.item_viewed", "store.start_purchase", "store.item_viewed" }, Queue.Select(e => e.name));
        Assert.All(Queue, e => Assert.Equal("gold", e.payload["item"]));
    }

    [Fact]
    public void PushNotificationRewardsArePaidWhenTheMainMenuStarts()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        TestScene.Add<SWRVE_PushNotificationListener>();
        EngineDriver.RunFrame();
        int health = GameSettings.health, cash = GameSettings.Cash;

        // Health comes as the string "2" and cash as the int 150; both are paid.
        SwrveComponent.Instance.SDK.PushNotificationReceived(new Dictionary<string, object> { { "health", "2" }, { "cash", 150 } }, false);
        TestScene.Add<MainMenuControler>();
        // The reward is paid when MainMenuControler starts, and pendingCashReward is back to 0
        // afterwards.
        EngineDriver.RunFrame();

        Assert.Equal((health + 2, cash + 150), (GameSettings.health, GameSettings.Cash));
        Assert.Equal(0, MainMenuControler.pendingCashReward);
    }

    [Fact]
    public void DemoScreenButtonPressQueuesItsEvent()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        TestScene.Add<DemoGUI>();
        EngineDriver.RunFrame();

        // The demo screen's button sits at (300, 60); one more frame runs before the single queued
        // event is read.
        TestScene.Touch(300, 60);
        EngineDriver.RunFrame();

        Swrve.SwrveEvent e = Assert.Single(Queue);
        Assert.Equal(("event", "button pressed", "bar"), (e.type, e.name, e.payload["foo"]));
    }

    [Fact]
    public void NothingIsSentWhileSwrveIsOff()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        SWRVE_Attributes_Manager attributes = SingletonBehaviour<SWRVE_Attributes_Manager>.instance;
        EngineDriver.RunFrame();
        // The flag is static, so finally restores it for later tests even if a call throws.
        DebugManager.SWRVE_ON = false;
        try
        {
            SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent("RateSystem");
            SingletonBehaviour<SWRVE_Currencies>.instance.Gold(50);
            attributes.UpdateUserCurrencies();
        }
        finally { DebugManager.SWRVE_ON = true; }
        Assert.Empty(Queue);
    }

    [Fact]
    public void PromotedItemWithoutItsTimerIsNeverPromoted()
    {
        TestScene.Reset();
        TestScene.Add<SwrveComponent>();
        SingletonBehaviour<ShopController>.instance.forcePromotionAll = true;
        ShopButton gold = Shop("gold");
        // Without its timer the item stays unpromoted even with forcePromotionAll set, keeping its
        // plain product.
        gold.shopItem.promotionTimer = null;
        gold.gameObject.SetActive(true);
        EngineDriver.RunFrame();

        Assert.Equal("gold", gold.shopItem.remoteProduct);
    }
}
