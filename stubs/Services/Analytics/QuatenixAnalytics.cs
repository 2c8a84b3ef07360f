// Stand-in for the Quatenix analytics service (not rebuilt): each event is logged, nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuatenixLibs
{
    public static class QuatenixAnalytics
    {
        public static void BoughtItem(string item, long cost)
        {
            Debug.Log("[analytics] bought item " + item + " for " + cost);
        }

        public static void BoughtItem(string item, ulong cost)
        {
            Debug.Log("[analytics] bought item " + item + " for " + cost);
        }

        public static void BoughtIAPForItem(object item, string iap)
        {
            Debug.Log("[analytics] bought IAP " + iap + " for item " + item);
        }

        public static void EquippedItem(string item)
        {
            Debug.Log("[analytics] equipped item " + item);
        }

        public static void CustomEvent(string name, Dictionary<string, object> data)
        {
            string values = data == null ? "" : string.Join(", ", data.Select(pair => pair.Key + "=" + pair.Value));
            Debug.Log("[analytics] event " + name + ": " + values);
        }
    }
}
