// Stand-in for the analytics service (not the service itself): events are queued and logged here and
// sent nowhere, as there is no server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GA
    {
        public static readonly GA_API API = new GA_API();
        public static void LogWarning(string message) { Debug.LogWarning(message); }
    }

    public class GA_API
    {
        public readonly GA_Design Design = new GA_Design();
    }

    public class GA_Design
    {
        public void NewEvent(string eventName, float value)
        {
            GA_Queue.AddItem(new Hashtable { { "event_id", eventName }, { "value", value } }, GA_Submit.CategoryType.GA_Event, false);
        }
    }

    public static class GA_Submit
    {
        public enum CategoryType { GA_User, GA_Event }
    }

    public static class GA_Queue
    {
        public static readonly List<KeyValuePair<GA_Submit.CategoryType, Hashtable>> Items = new List<KeyValuePair<GA_Submit.CategoryType, Hashtable>>();

        public static void AddItem(Hashtable item, GA_Submit.CategoryType type, bool stack)
        {
            Items.Add(new KeyValuePair<GA_Submit.CategoryType, Hashtable>(type, item));
            Debug.Log("GA queued " + type + ": " + string.Join(", ", item.Keys.Cast<object>().Select(k => k + "=" + item[k]).OrderBy(s => s)));
        }
    }

    public static class GA_ServerFieldTypes
    {
        public enum FieldType
        {
            Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
            InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword, FacebookID, AndroidAdID
        }

        // One distinct field name per type.
        public static readonly Dictionary<FieldType, string> Fields =
            Enum.GetValues(typeof(FieldType)).Cast<FieldType>().ToDictionary(t => t, t => t.ToString().ToLowerInvariant());
    }
}
