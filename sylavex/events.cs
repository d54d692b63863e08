/*
 * Three stats event types that flatten themselves into string maps for Client's encoder. Each
 * getFields clears the dictionary it is given, fills it and returns the same instance, so the
 * writer thread can reuse one dictionary. Each event sets an action code under "a" ("pi", "f" or
 * "p") and a player id; PlayerInfo and Feature use "p" and Payment uses "player". Extra data goes
 * under bracketed keys such as d[...].
 */
using System.Collections.Generic;

namespace sylavex
{

public class PlayerInfo : IStatsEvent
{
    public string player_id;

    public long ctime;

    public string referral;

    public int level;

    public string ad_player_id;

    public string user_os_id;
    public string user_device_id;
    public string user_mac;

    public ulong fb_id;
    public ulong twitter_id;

    /// <summary>
    /// The OS, device, MAC, fb and twitter ids are not constructor parameters, so they are set
    /// afterwards through the public fields.
    /// </summary>
    public PlayerInfo(string player_id, long ctime = 0, string referral = "", int level = 1, string ad_player_id = "")
    {
        this.player_id = player_id;
        this.ctime = ctime;
        this.referral = referral;
        this.level = level;
        this.ad_player_id = ad_player_id;
    }

    public Dictionary<string, string> getFields(Dictionary<string, string> fields)
    {
        fields.Clear();

        // The timestamp is taken when getFields runs on the writer thread, not when the event is
        // created.
        fields["t"] = Client.unixstamp().ToString();

        fields["a"] = "pi";
        fields["p"] = player_id;
        fields["d[c]"] = ctime.ToString();

        // Null or empty strings and ids of 0 are left out of the map, while ctime and level are
        // always sent.
        if (referral != null && referral.Length > 0)
            fields["d[r]"] = referral;

        fields["d[l]"] = level.ToString();

        if (ad_player_id != null && ad_player_id.Length > 0)
            fields["d[ad_player_id]"] = ad_player_id;

        if (user_os_id != null && user_os_id.Length > 0)
            fields["d[os_id]"] = user_os_id;
        if (user_device_id != null && user_device_id.Length > 0)
            fields["d[device_id]"] = user_device_id;
        if (user_mac != null && user_mac.Length > 0)
            fields["d[mac]"] = user_mac;

        if (fb_id > 0)
            fields["d[fb_id]"] = fb_id.ToString();
        if (twitter_id > 0)
            fields["d[twitter_id]"] = twitter_id.ToString();

        return fields;
    }
}

public class Feature : IStatsEvent
{
    public string player_id;

    public string name;

    public long count;

    /// <summary>
    /// Reading resources_in creates the dictionary on demand. getFields reads the backing fields
    /// directly, so untouched maps add nothing.
    /// </summary>
    public Dictionary<string, string> _resources_in;
    public Dictionary<string, string> resources_in
    {
        get {
            if (_resources_in == null)
                _resources_in = new Dictionary<string, string>();

            return _resources_in;
        }
    }

    public Dictionary<string, string> _resources_out;
    public Dictionary<string, string> resources_out
    {
        get {
            if (_resources_out == null)
                _resources_out = new Dictionary<string, string>();

            return _resources_out;
        }
    }

    public Dictionary<string, string> _data_filters;
    public Dictionary<string, string> data_filters
    {
        get {
            if (_data_filters == null)
                _data_filters = new Dictionary<string, string>();

            return _data_filters;
        }
    }

    public Feature(string player_id, string name, long count)
    {
        this.player_id = player_id;
        this.name = name;
        this.count = count;
    }

    public Dictionary<string, string> getFields(Dictionary<string, string> fields)
    {
        fields.Clear();

        fields["t"] = Client.unixstamp().ToString();

        fields["a"] = "f";
        fields["p"] = player_id;

        fields["f"] = name;
        fields["c"] = count.ToString();

        addArr("i", _resources_in, fields);
        addArr("o", _resources_out, fields);
        addArr("d", _data_filters, fields);

        return fields;
    }

    /// <summary>
    /// Each pair becomes a prefixed key; resources_in["gold"] = "10" turns into "i[gold]" = "10".
    /// </summary>
    private void addArr(string field_name, Dictionary<string, string> dic, Dictionary<string, string> fields)
    {
        if (dic == null)
            return;

        foreach (var item in dic)
        {
            fields[string.Format("{0}[{1}]", field_name, item.Key)] = item.Value;
        }
    }
}

public class Payment : IStatsEvent
{
    public string id;

    public string player_id;
    public string currency;
    public double money;

    public string game_currency;
    public double game_amount;

    public long time;

    public Payment(string id, string player_id, string currency, double money, string game_currency = "", double game_amount = 0.0, long time = 0)
    {
        this.id = id;
        this.player_id = player_id;
        this.currency = currency;
        this.money = money;
        this.game_currency = game_currency;
        this.game_amount = game_amount;
        this.time = time;
    }

    public Dictionary<string, string> getFields(Dictionary<string, string> fields)
    {
        fields.Clear();

        fields["a"] = "p";

        // A positive time is sent as given; otherwise the encoding time is used.
        if (time > 0)
            fields["time"] = time.ToString();
        else
            fields["time"] = Client.unixstamp().ToString();

        fields["id"] = id;

        fields["player"] = player_id;

        fields["currency"] = currency;
        // The number is formatted with the current culture, so commas are replaced by dots and
        // 9,99 becomes "9.99".
        fields["money"] = money.ToString().Replace(",", ".");

        // game_currency and game_amount are always sent, even with their defaults of "" and 0.
        fields["game_currency"] = game_currency;
        fields["game_amount"] = game_amount.ToString();

        return fields;
    }
}

}
