/*
 * Holds three HotKeyModel bindings: HideAll, ShowAll and ExitApp.
 */
using dalvitix.utils;
using Newtonsoft.Json;

namespace GalroZa.config
{
    public class HotKeySetting
    {
        public HotKeyModel HideAll;
        public HotKeyModel ShowAll;
        public HotKeyModel ExitApp;


    }
}
