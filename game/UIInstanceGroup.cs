namespace game
{
    /// <summary>
    /// Windows of one group other than NONE replace each other when opened.
    /// </summary>
    public enum UIInstanceGroup
    {
        NONE,
        INVENTORY,
    }
}
