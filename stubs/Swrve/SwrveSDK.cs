// Replacement for the Swrve SDK: queues every event and sends the queue to a local address or a file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Swrve
{
    public class SwrveSDK
    {
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
        readonly SwrveComponent settings;

        public SwrveSDK(SwrveComponent settings)
        {
            this.settings = settings;
        }

        public bool Initialised { get; internal set; }
        public IList<SwrveEvent> EventQueue { get; } = new List<SwrveEvent>();
        public SwrveResourceManager ResourceManager { get; } = new SwrveResourceManager();
        public Messaging.ISwrveMessageListener GlobalMessageListener;
        public Messaging.ISwrveCustomButtonListener GlobalCustomButtonListener;
        public ISwrvePushNotificationListener PushNotificationListener { get; set; }

        public void SessionStart() { Queue("session_start", null, null); }
        public void SessionEnd() { Queue("session_end", null, null); }
        public void NamedEvent(string name, Dictionary<string, string> payload) { Queue("event", name, payload); }
        public void UserUpdate(Dictionary<string, string> attributes) { Queue("user", null, attributes); }

        public void Purchase(string item, string currency, int cost, int quantity)
        {
            Queue("purchase", item, new Dictionary<string, string> {
                { "currency", currency }, { "cost", cost.ToString() }, { "quantity", quantity.ToString() } });
        }

        public void Iap(int quantity, string productId, double price, string currency, IapRewards rewards = null)
        {
            var payload = IapPayload(price, currency, rewards);
            payload["quantity"] = quantity.ToString();
            Queue("iap", productId, payload);
        }

        public void IapGooglePlay(string productId, double price, string currency, IapRewards rewards, string purchaseData, string dataSignature)
        {
            var payload = IapPayload(price, currency, rewards);
            payload["purchase_data"] = purchaseData;
            payload["data_signature"] = dataSignature;
            Queue("iap", productId, payload);
        }

        public void CurrencyGiven(string currency, double amount)
        {
            Queue("currency_given", currency, new Dictionary<string, string> { { "amount", amount.ToString(CultureInfo.InvariantCulture) } });
        }

        /// <summary>Sends the queue as JSON to eventsUrl, or appends it to eventsFile; the queue empties once sent.</summary>
        public void SendQueuedEvents()
        {
            if (EventQueue.Count == 0) return;
            string body = JsonSerializer.Serialize(EventQueue, json);
            // The real SDK posts queued events to Swrve's servers; this stub sends them only to
            // eventsUrl, or to eventsFile when that is empty, and keeps them queued when the post
            // fails.
            if (string.IsNullOrEmpty(settings.eventsUrl))
                File.AppendAllText(settings.eventsFile, body + "\n");
            else
            {
                try
                {
                    using (var http = new HttpClient())
                        http.PostAsync(settings.eventsUrl, new StringContent(body, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
                }
                catch (System.Exception e)
                {
                    Debug.Log("Swrve events not sent, kept in the queue: " + e.Message);
                    return;
                }
            }
            EventQueue.Clear();
        }

        /// <summary>Writes the queue to cacheFile and keeps it queued (the file is always written).</summary>
        public void FlushToDisk(bool force)
        {
            File.WriteAllText(settings.cacheFile, JsonSerializer.Serialize(EventQueue, json));
        }

        /// <summary>Hands the payload to the registered listener, if any.</summary>
        public void PushNotificationReceived(Dictionary<string, object> payload, bool openedFromNotification)
        {
            if (PushNotificationListener == null) return;
            if (openedFromNotification)
                PushNotificationListener.OnOpenedFromPushNotification(payload);
            else
                PushNotificationListener.OnNotificationReceived(payload);
        }

        static Dictionary<string, string> IapPayload(double price, string currency, IapRewards rewards)
        {
            var payload = new Dictionary<string, string> { { "price", price.ToString(CultureInfo.InvariantCulture) }, { "currency", currency } };
            if (rewards != null)
            {
                foreach (var c in rewards.Currencies) payload["reward_currency." + c.Key] = c.Value.ToString();
                foreach (var i in rewards.Items) payload["reward_item." + i.Key] = i.Value.ToString();
            }
            return payload;
        }

        void Queue(string type, string name, Dictionary<string, string> payload)
        {
            EventQueue.Add(new SwrveEvent(type, name, payload == null ? new Dictionary<string, string>() : new Dictionary<string, string>(payload)));
        }
    }
}
