/*
 * Drives a demo screen of buttons that each send one sample call through the Swrve SDK. The
 * constructor fills the shared button layout and pressed-flag array, Start finds the scene's
 * SwrveComponent and registers the two listeners, and Update reads the flags each frame and fires
 * the matching SDK calls. CustomMessageListener turns UIEnabled off while an in-app message is
 * shown and back on when it is dismissed, so button presses are ignored while a message is up.
 */
using UnityEngine;
using System.Collections.Generic;

public class DemoGUI : BaseDemoGUI {

    // Add all screen buttons to this enum to identify them in the button pressed array
    protected enum Buttons {
        StartSession,
        EndSession,
        SendEvent,
        SendUserAttributes,
        PurchaseItem,
        InAppItemPurchase,
        InAppCurrencyPurchase,
        IapApple,
        CurrencyGiven,
        UserResources,
        SendToSwrve,
        SaveToDisk,
        TriggerMessage
    };

    private SwrveComponent swrveComponent;
    /// <summary>
    /// Cleared by CustomMessageListener.OnShow and set again by OnDismiss; while it is false,
    /// Update skips every SDK call.
    /// </summary>
    public bool UIEnabled = true;
  
    public DemoGUI() {
        // Each entry's position in this array is its button's index, so the third rectangle
        // belongs to SendEvent because SendEvent is the third enum value.
        BaseDemoGUI.ButtonDefs = new[] {
            new BaseDemoGUI.ButtonDef(new Rect(200, 5, 112, 32), "Start Session"), // StartSession
            new BaseDemoGUI.ButtonDef(new Rect(328, 5, 112, 32), "End Session"), // EndSession
            new BaseDemoGUI.ButtonDef(new Rect(230, 45, 180, 32), "Named Event"), // SendEvent
            new BaseDemoGUI.ButtonDef(new Rect(230, 85, 180, 32), "User update"), // SendUserAttributes
            new BaseDemoGUI.ButtonDef(new Rect(230, 125, 180, 32), "Purchase Item"), // PurchaseItem
            new BaseDemoGUI.ButtonDef(new Rect(230, 165, 180, 32), "IAP: Item"), // InAppItemPurchase
            new BaseDemoGUI.ButtonDef(new Rect(230, 205, 180, 32), "IAP: Virtual Currency"), // InAppCurrencyPurchase
            new BaseDemoGUI.ButtonDef(new Rect(230, 245, 180, 32), "Apple IAP"), // IapApple
            new BaseDemoGUI.ButtonDef(new Rect(230, 285, 180, 32), "Currency Given"), // CurrencyGiven
            new BaseDemoGUI.ButtonDef(new Rect(230, 325, 180, 32), "AB Test Resources"), // UserResources
            new BaseDemoGUI.ButtonDef(new Rect(110, 405, 112, 32), "Send To Swrve"), // SendToSwrve
            new BaseDemoGUI.ButtonDef(new Rect(418, 405, 112, 32), "Save To Disk"), // SaveToDisk
            new BaseDemoGUI.ButtonDef(new Rect(230, 405, 180, 32), "Trigger message") // TriggerMessage
        };

        // Sized from the count of enum names, 13 here, so the flag array follows the enum rather
        // than the length of ButtonDefs.
        BaseDemoGUI.buttonPressed = new bool[System.Enum.GetNames(typeof(Buttons)).Length];
    }
   
    void Start () {
        // Assumes a SwrveComponent exists in the scene; if none is found the cast yields null and
        // the next line throws.
        swrveComponent = (SwrveComponent)FindObjectOfType( typeof(SwrveComponent) );
        swrveComponent.SDK.GlobalMessageListener = new CustomMessageListener(this);
        swrveComponent.SDK.GlobalCustomButtonListener = new CustomButtonListener();
    }
      
    void Update () {

        if(UIEnabled) {
            if(buttonPressed[(int)Buttons.StartSession])  {
                swrveComponent.SDK.SessionStart();
            }
            if (buttonPressed[(int)Buttons.EndSession]) {
                swrveComponent.SDK.SessionEnd();
            }
            if(buttonPressed[(int)Buttons.SendEvent])   {
                swrveComponent.SDK.NamedEvent("button pressed", new Dictionary<string, string> { { "foo", "bar" } });
            }
            if(buttonPressed[(int)Buttons.SendUserAttributes]) {
                swrveComponent.SDK.UserUpdate(new Dictionary<string, string> { { "health", "100" }, { "gold", "20" } });
            }
            if(buttonPressed[(int)Buttons.PurchaseItem]) {
                swrveComponent.SDK.Purchase("someItem", "gold", 20, 1);
            }
            if(buttonPressed[(int)Buttons.InAppItemPurchase]) {
                swrveComponent.SDK.Iap(1, "productId", 1.99, "USD");
            }
            if(buttonPressed[(int)Buttons.InAppCurrencyPurchase]) {
                var rewards = new IapRewards("gold", 200);
                swrveComponent.SDK.Iap(1, "productId", 0.99, "USD", rewards);
            }
            if(buttonPressed[(int)Buttons.IapApple]) {
                var rewards = new IapRewards("gold", 100);
                rewards.AddCurrency("keys", 5);
                rewards.AddItem("sword", 1);
                string purchaseData = "purchase-data-from-google-play";
                string dataSignature = "data-signature-from-google-play";
                swrveComponent.SDK.IapGooglePlay("productId", 4.99, "EUR", rewards, purchaseData, dataSignature);
            }
            if(buttonPressed[(int)Buttons.CurrencyGiven]) {
                swrveComponent.SDK.CurrencyGiven("gold", 20);
            }
            if(buttonPressed[(int)Buttons.UserResources]) {
                // 99 is passed as the default value for the attribute lookup, and the result is
                // only logged.
                int attrValue = swrveComponent.SDK.ResourceManager.GetResourceAttribute("item01", "attribute", 99);
                Debug.Log("User resource attribute: " + attrValue);
            }
            if(buttonPressed[(int)Buttons.SendToSwrve]) {
                swrveComponent.SDK.SendQueuedEvents();
            }
            if(buttonPressed[(int)Buttons.SaveToDisk]) {
                swrveComponent.SDK.FlushToDisk(false);
            }        
            if(buttonPressed[(int)Buttons.TriggerMessage]) {
                swrveComponent.SDK.NamedEvent("campaign_trigger", null);
            }
        }

        // Runs even when UIEnabled is false, so presses made while a message is showing are
        // dropped instead of firing after it closes.
        ClearButtons();
    }
    
    /// <summary>
    /// Only logs the custom action string; it changes no state.
    /// </summary>
    private class CustomButtonListener : Swrve.Messaging.ISwrveCustomButtonListener {
          public void OnAction(string customAction) {
              Debug.Log("Custom action triggered " + customAction);
          }
    }
    
    /// <summary>
    /// Holds the DemoGUI it was built with so the show and dismiss callbacks can toggle that
    /// instance's UIEnabled; OnShowing does nothing.
    /// </summary>
    private class CustomMessageListener : Swrve.Messaging.ISwrveMessageListener {

		private DemoGUI container;

		public CustomMessageListener(DemoGUI container) {
			this.container = container;
		}

        public void OnShow(Swrve.Messaging.SwrveMessageFormat format) {
          container.UIEnabled = false;
        }

        public void OnShowing(Swrve.Messaging.SwrveMessageFormat format) {
        }

        public void OnDismiss(Swrve.Messaging.SwrveMessageFormat format) {
          container.UIEnabled = true;
        }
    }
}
