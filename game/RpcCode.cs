namespace game
{
/// <summary>
/// The game server's RPC codes, one per IRpc wrapper; the server stand-in (stubs/Server) reads them too.
/// </summary>
public static class RpcCode
{
    public const int REGISTER_PUSH_TOKEN = 110;
    public const int GET_PLAYERS_INFO_BY_IDS = 111;
    public const int GET_PLAYERS_INFO = 112;
    public const int GET_ONLINE_PLAYERS_INFO = 113;
    public const int REGISTER_IAP = 114;
    public const int CHECK_IAP_ANDROID = 115;
    public const int CHECK_IAP_IOS = 116;
    public const int APPLY_PENDING = 117;
    public const int SYNC_WALL = 118;
    public const int GET_PENDINGS = 119;
    public const int IS_MY_WORLD_BANNED = 120;
    public const int SAVE_SOC_ID = 121;
}
}
