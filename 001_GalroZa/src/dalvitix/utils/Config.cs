namespace dalvitix.utils
{
    public static class Config
    {
#if DEBUG
        public static bool IsDebug = true;
#else
        public static bool IsDebug = false;
#endif
    }
}
