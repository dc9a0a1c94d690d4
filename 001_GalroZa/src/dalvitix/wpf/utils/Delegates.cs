namespace dalvitix.wpf.utils
{
    public delegate void Delegate_AckWindow_Closed();
    /// <summary>
    /// Four ints in a fixed order; swapping two still compiles unnoticed.
    /// </summary>
    public delegate void Delegate_ActivityWindow_Closed(int activityId, int isDelayToClose, int leftClicked, int rightClicked);
    public delegate void Delegate_ActivityWindow_OpenUrl(string url);
}
