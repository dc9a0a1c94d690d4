using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GalroZa.config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalroZa
{
    /// <summary>
    /// 配置与数据文件管理：用户数据目录下的 setting.json（设置）及书签、历史等 json 文件
    /// </summary>
    public class SystemManager
    {
        /// <summary>
        /// 用户数据目录（%AppData%\GalroZa）
        /// </summary>
        public static string DataDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GalroZa");

        public static string GetDataFilePath(string fileName)
        {
            // The directory is created on every call, so callers can write to the returned path
            // straight away.
            Directory.CreateDirectory(DataDirPath);
            return Path.Combine(DataDirPath, fileName);
        }

        /// <summary>
        /// 读取配置信息；单例设置（ContextSetting、WinSizeLocation、股票界面与预警提醒设置）就地填充，其余替换 AppContext 中的对象
        /// </summary>
        public static void LoadSysSettingJsonCofing()
        {
            string path = GetDataFilePath("setting.json");
            // A missing file gives an empty object, so every setting keeps its default. Malformed
            // text throws.
            JObject jo = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
            if (jo["ContextSetting"] is JObject contextSetting)
            {
                // PopulateObject keeps any current value that the file does not mention.
                JsonConvert.PopulateObject(contextSetting.ToString(), ContextSetting.Instance);
            }
            if (jo["WinSizeLocation"] is JObject winSizeLocation)
            {
                JsonConvert.PopulateObject(winSizeLocation.ToString(), WinSizeLocation.Instance);
            }
            if (jo["StockUISetting"] is JObject stockUISetting)
            {
                PopulateUnderscoreFields(stockUISetting, StockUISetting.Instance);
            }
            if (jo["StockRemindNoticeSetting"] is JObject stockRemindNoticeSetting)
            {
                PopulateUnderscoreFields(stockRemindNoticeSetting, StockRemindNoticeSetting.Instance);
            }
            AppContext.G_ContextSetting = ContextSetting.Instance;
            AppContext.G_SpriteSetting = jo["SpriteSetting"]?.ToObject<SpriteSettingInfo>() ?? new SpriteSettingInfo();
            AppContext.G_HotKeySetting = jo["HotKeySetting"]?.ToObject<HotKeySetting>() ?? new HotKeySetting();
            // SessionInfo stays null when the file has no session.
            AppContext.G_SessionInfo = jo["SessionInfo"]?.ToObject<SessionInfo>();
            // This flag is set last. Saving is refused until it is set, so a save before loading
            // cannot overwrite the file with defaults.
            AppContext.G_IsContextSettingInit = true;
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        public static void SaveSysSettingJsonCofing()
        {
            if (!AppContext.G_IsContextSettingInit)
            {
                return;
            }
            var jo = new JObject
            {
                ["ContextSetting"] = JObject.FromObject(ContextSetting.Instance),
                ["WinSizeLocation"] = JObject.FromObject(WinSizeLocation.Instance),
                ["StockUISetting"] = UnderscoreFields(StockUISetting.Instance),
                ["StockRemindNoticeSetting"] = UnderscoreFields(StockRemindNoticeSetting.Instance),
                ["SpriteSetting"] = JObject.FromObject(AppContext.G_SpriteSetting),
                ["HotKeySetting"] = JObject.FromObject(AppContext.G_HotKeySetting),
                ["SessionInfo"] = AppContext.G_SessionInfo == null ? null : JObject.FromObject(AppContext.G_SessionInfo),
            };
            // The whole file is rewritten on every save.
            File.WriteAllText(GetDataFilePath("setting.json"), jo.ToString());
        }

        /// <summary>
        /// 股票界面与预警提醒设置只存其 "_" 开头的公有字段（值本身），不存由它们得出的画刷、可见性
        /// </summary>
        private static JObject UnderscoreFields(object setting)
        {
            var jo = new JObject();
            foreach (FieldInfo field in UnderscoreFieldsOf(setting))
            {
                jo[field.Name] = JToken.FromObject(field.GetValue(setting));
            }
            return jo;
        }

        private static void PopulateUnderscoreFields(JObject jo, object setting)
        {
            foreach (FieldInfo field in UnderscoreFieldsOf(setting))
            {
                if (jo[field.Name] is JToken value)
                {
                    // A field missing from the file keeps its current value.
                    field.SetValue(setting, value.ToObject(field.FieldType));
                }
            }
        }

        private static IEnumerable<FieldInfo> UnderscoreFieldsOf(object setting)
        {
            return setting.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.Name.StartsWith("_") && !f.IsDefined(typeof(JsonIgnoreAttribute)));
        }

        public static List<T> LoadList<T>(string fileName)
        {
            string path = GetDataFilePath(fileName);
            // A missing file, or a file holding JSON null, gives an empty list.
            return File.Exists(path) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path)) ?? new List<T>() : new List<T>();
        }

        public static void SaveList<T>(string fileName, IEnumerable<T> list)
        {
            File.WriteAllText(GetDataFilePath(fileName), JsonConvert.SerializeObject(list, Formatting.Indented));
        }
    }
}
