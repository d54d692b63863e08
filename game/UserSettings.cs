/*
 * Stores id/value pairs of user settings in memory, loaded from and saved to lists of
 * DataUserSetting. Get returns a stored value and, when the id is missing, appends a default entry
 * so the setting is also saved later. Set updates an entry or appends one. The bool versions map
 * to values above 0 and to 1/0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{

public class UserSettings
{
    private List<DataUserSetting> settings = new List<DataUserSetting>();

    public UserSettings()
    {
    }

    public void Load(List<DataUserSetting> src)
    {
        settings.Clear();

        for (int i = 0; i < src.Count; ++i)
            settings.Add(src[i]);
    }

    /// <summary>
    /// dst is cleared first. Each stored entry gets the current PLAYER_ID written back before it is
    /// copied out.
    /// </summary>
    public void Save(ref List<DataUserSetting> dst)
    {
        dst.Clear();

        for (int i = 0; i < settings.Count; ++i)
        {
            DataUserSetting s = settings[i];
            s.player_id = G.self.PLAYER_ID;
            settings[i] = s;

            dst.Add(settings[i]);
        }
    }

    public int Get(uint id, int def_val = 0)
    {
        for (int i = 0; i < settings.Count; ++i)
        {
            DataUserSetting s = settings[i];
            if (s.id == id)
                return settings[i].value;
        }

        // The default is stored, so later reads return it even if a different default is passed:
        // Get(5, 3) followed by Get(5, 7) returns 3.
        DataUserSetting def = new DataUserSetting();
        def.id = id;
        def.value = def_val;
        settings.Add(def);

        return def.value;
    }

    public bool GetBool(uint id, int def_val = 0)
    {
        // Any value above zero reads as true, and zero or negative values read as false.
        return Get(id, def_val) > 0;
    }

    public void Set(uint id, int val)
    {
        for (int i = 0; i < settings.Count; ++i)
        {
            DataUserSetting s = settings[i];
            if (settings[i].id == id)
            {
                s.value = val;
                settings[i] = s;
                return;
            }
        }

        DataUserSetting def = new DataUserSetting();
        def.id = id;
        def.value = val;
        settings.Add(def);
    }

    public void SetBool(uint id, bool val)
    {
        Set(id, (val ? 1 : 0));
    }
}

}
