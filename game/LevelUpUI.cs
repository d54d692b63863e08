/*
 * Shows a level-up banner with a sound for the given level, and closes itself once ttl counts down
 * from three seconds in Update.
 */
namespace game
{
public class LevelUpUI : UIWindow<LevelUpUI>
{
    public static readonly string[] PREFABS = { "levelup_screen" };
    public uint level;
    private float ttl = 3.0f;

    public void Start()
    {
        Sound.Event("level_up");
        GetChild("txt_level_up").GetComponent<UILabel>().text = L.T("Level Up");
        GetChild("txt_level_desc").GetComponent<UILabel>().text = L.T("Level {0} reached", level);
    }

    public void Update()
    {
        ttl -= UnityEngine.Time.deltaTime;

        if (ttl <= 0)
            UI.Close(this);
    }

}

}
