/*
 * Builds a new-user analytics event as a Hashtable and queues it through GameAnalytics. All three
 * public NewUser overloads funnel into CreateNewUser and pass null for every field they do not
 * take, so the shortest overload sends only gender, birth year and friend count. CreateNewUser
 * adds a key only for fields that carry a value, looking up server field names in
 * GA_ServerFieldTypes.Fields. It drops the event with a warning when nothing was added.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

public class GA_User 
{
    #region Events
    /// <summary>
    /// Unknown adds no gender field to the event; only Male and Female are sent.
    /// </summary>
    public enum Gender 
    { 
        Unknown = 0, 
        Male = 1, 
        Female = 2 
    }
    
    /// <summary>
    /// Shortest overload: every device, install and ID field is passed as null.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count) 
    {
        CreateNewUser(gender, birth_year, friend_count, null, null, null,
                      null, null, null, null, null, null, null, null, null, 
                      null, null, null);
    }
    
    /// <summary>
    /// Takes device and platform details but leaves the install, keyword and Facebook fields null.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count,
                          string ios_id, string android_id, 
                          string platform, string device, 
                          string os, string osVersion, string sdk, string android_adID) 
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform,
                      device, os, osVersion, sdk, null, null, null, null, null, null,
                      null, android_adID);
    }
    
    /// <summary>
    /// Full overload; it passes each argument straight through in the order CreateNewUser declares
    /// them.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count,
                          string ios_id, string android_id, 
                          string platform, string device, 
                          string os, string osVersion, string sdk,
                          string installPublisher, string installSite, 
                          string installCampaign, string installAdgroup, string installAd,
                          string installKeyword, string facebookID, string android_adID) 
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform,
                      device, os, osVersion, sdk, installPublisher, installSite, 
                      installCampaign, installAdgroup, installAd, installKeyword, 
                      facebookID, android_adID);
    }
    
    /// <summary>
    /// Every parameter may be null; a null value is left out of the event rather than sent empty.
    /// </summary>
    private void CreateNewUser(Gender gender, int? birth_year, int? friend_count,
                                 string ios_id, string android_id, 
                                 string platform, string device, 
                                 string os, string osVersion, 
                                 string sdk,
                                 string installPublisher, string installSite, 
                                 string installCampaign, string installAdgroup, string installAd,
                                 string installKeyword, string facebookID,
                                 string android_adID) 
    {
        Hashtable ht = new Hashtable();

        // Gender is sent as a single char, 'M' or 'F', not as the enum's number.
        if(gender == Gender.Male)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
        }
        else if(gender == Gender.Female)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
        }
        
        // A birth year of 0 is treated like a missing one, so 0 never reaches the server.
        if(birth_year.HasValue && birth_year.Value != 0)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
        }
        
        // Unlike birth year, a friend count of 0 is still sent, as the string "0".
        if(friend_count.HasValue)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());
        }
        
        // String fields are only checked for null, so an empty string is still added as a value.
        if(ios_id != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
        }
        
        if(android_id != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
        }
        
        if(platform != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
        }
        
        if(device != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
        }
        
        if(os != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
        }

        if(osVersion != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
        }

        if(sdk != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
        }

        if(installPublisher != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
        }

        if(installSite != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
        }

        if(installCampaign != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
        }

        if(installAdgroup != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
        }

        if(installAd != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
        }

        if(installKeyword != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);
        }

        if(facebookID != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);
        }

        if(android_adID != null)
        {
            ht.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);
        }

        // With Gender.Unknown, every other argument null and birth year null or 0, the table stays
        // empty and nothing is queued.
        if(ht.Count == 0)
        {
            GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
            return;
        }
        
        // Hands the finished table to GA_Queue under the GA_User category; this method does not
        // send it itself.
        GA_Queue.AddItem(ht, GA_Submit.CategoryType.GA_User, false);
    }
    #endregion
}
