/*
 * Registers one shared listener with the Swrve SDK at Start and turns push payloads into pending
 * rewards on MainMenuControler. The received and opened-from-notification callbacks both go
 * through the same handler, which records that something arrived and reads the health and cash
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class SWRVE_PushNotificationListener : MonoBehaviour
{
    void Start()
    {
        SwrveComponent.Instance.SDK.PushNotificationListener = CustomPushNotificationListener.Instance;
    }

    public class CustomPushNotificationListener : Swrve.ISwrvePushNotificationListener
    {
        static CustomPushNotificationListener instance = null;
        public static bool somethingWasRecived;

        /// <summary>
        /// Created on first access and reused afterwards, so every registration hands the SDK the
        /// same object.
        /// </summary>
        public static CustomPushNotificationListener Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CustomPushNotificationListener();
                }
                return instance;
            }
        }
       
        void OnRecive(Dictionary<string, object> notificationJson)
        {
            somethingWasRecived = true;
            if (notificationJson.ContainsKey("health"))
            {
                int _amount = 0;
                // A value that fails to parse leaves _amount at 0, and only positive amounts are
                // stored: "50" sets the reward to 50, while "abc" or "-5" leaves it unchanged. A
                // stored amount replaces any earlier pending one.
                int.TryParse(notificationJson["health"].ToString(),out _amount);
                if(_amount>0)
                    MainMenuControler.pendingHealthReward =_amount;
            }
            if (notificationJson.ContainsKey("cash"))
            {
                int _amount = 0;
                int.TryParse(notificationJson["cash"].ToString(),out _amount);
                if(_amount>0)
                    MainMenuControler.pendingCashReward =_amount;                
            }
        }

        public void OnNotificationReceived(Dictionary<string, object> notificationJson)
        {
            OnRecive(notificationJson);
        }
        public void OnOpenedFromPushNotification(Dictionary <string, object> notificationJson)
        {
            OnRecive(notificationJson);
        }
    }
}
