/*
 * Checks the analytics NewUser event and the MD5 helper without playing the game. NewUser builds
 * one hashtable of the given fields, keyed by the names in GA_ServerFieldTypes.Fields, and queues
 * it under the GA_User category. When there is nothing to send, it prints a warning and queues
 * nothing. Play empties GA_Queue before each test, so any queued item comes from the test's own
 * call.
 */
using System.Collections;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class ServiceTests : Play
{
    /// <summary>
    /// Single throws unless exactly one item is queued, so any other event fails the test.
    /// </summary>
    static Hashtable Queued() { return GA_Queue.Items.Single().Value; }
    static string Field(GA_ServerFieldTypes.FieldType type) { return GA_ServerFieldTypes.Fields[type]; }

    [Fact]
    public void NewUserQueuesEachGivenFieldUnderItsOwnKey()
    {
        new GA_User().NewUser(GA_User.Gender.Female, 1990, 3, "ios", "android", "platform", "device", "os", "11", "sdk",
            "publisher", "site", "campaign", "adgroup", "ad", "keyword", "facebook", "adid");

        Hashtable user = Queued();
        Assert.Equal(GA_Submit.CategoryType.GA_User, GA_Queue.Items.Single().Key);
        // All 18 given values become fields. Gender is stored as the char F, and the birth year as
        // the string "1990".
        Assert.Equal(18, user.Count);
        Assert.Equal('F', user[Field(GA_ServerFieldTypes.FieldType.Gender)]);
        Assert.Equal("1990", user[Field(GA_ServerFieldTypes.FieldType.Birth_year)]);
        Assert.Equal("adid", user[Field(GA_ServerFieldTypes.FieldType.AndroidAdID)]);
        Assert.Equal("facebook", user[Field(GA_ServerFieldTypes.FieldType.FacebookID)]);
    }

    [Fact]
    public void NewUserWithNothingToSendWarnsAndQueuesNothing()
    {
        // Unknown gender, a birth year of 0 and null leave nothing to send.
        new GA_User().NewUser(GA_User.Gender.Unknown, 0, null);

        Assert.Empty(GA_Queue.Items);
        Assert.Contains(printed, l => l.StartsWith("Warning: GA: No data to send with NewUser event"));
    }

    [Fact]
    public void NewUserDropsABirthYearOfZeroButSendsAFriendCountOfZero()
    {
        new GA_User().NewUser(GA_User.Gender.Male, 0, 0, null, null, null, null, null, null, null, "adid");

        Hashtable user = Queued();
        // Three fields are kept: gender, the friend count as "0" and the Android ad id. The birth
        // year of 0 is left out, while a friend count of 0 is sent.
        Assert.Equal(3, user.Count);
        Assert.Equal('M', user[Field(GA_ServerFieldTypes.FieldType.Gender)]);
        Assert.Equal("0", user[Field(GA_ServerFieldTypes.FieldType.Friend_Count)]);
        Assert.False(user.ContainsKey(Field(GA_ServerFieldTypes.FieldType.Birth_year)));
        Assert.Equal("adid", user[Field(GA_ServerFieldTypes.FieldType.AndroidAdID)]);
    }

    [Fact]
    public void Md5SumGivesTheLowercaseHexDigestOfTheUtf8Bytes()
    {
        Assert.Equal("9e107d9d372bb6826bd81d3542a419d6", MD5Wrapper.Md5Sum("The quick brown fox jumps over the lazy dog"));
        Assert.Equal("0cc175b9c0f1b6a831c399e269772661", MD5Wrapper.Md5Sum("a"));
        // é is two bytes in UTF-8, so this digest matches only if the string is hashed as UTF-8.
        Assert.Equal("66ddcd97cfdeabb2f6fb8a999b4bc76f", MD5Wrapper.Md5Sum("\u00e9"));
    }
}
