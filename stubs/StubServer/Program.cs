// Stand-in for the maker's API server (the dalvitix.serverapi messages), written from the
// program's callers. It speaks the protocol ApiManager speaks and answers from the request and its
// own small data. Licence answers always refuse, and the WeChat sign-in never reports a login.
// Start: dotnet run --project stubs/StubServer -- 5080   (binds 127.0.0.1 only)
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StubServer;

public static class StubServerApp
{
    public static void Main(string[] args)
    {
        Build(args.Length > 0 ? int.Parse(args[0]) : 5080).Run();
    }

    public static WebApplication Build(int port)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.ClearProviders();
        var app = builder.Build();
        string root = $"http://127.0.0.1:{port}";
        var api = new Api(root);
        app.MapPost("/api/{name}", async (string name, HttpRequest request) =>
        {
            JsonNode body = await JsonNode.ParseAsync(request.Body);
            return Results.Text(api.Handle(name, body).ToJsonString(), "application/json");
        });
        app.MapGet("/stock/quote", (string q) => Results.Text(Stocks.Quote(q ?? ""), "text/plain; charset=utf-8"));
        app.MapGet("/stock/search", (string key) => Results.Text(Stocks.Search(key ?? ""), "text/plain; charset=utf-8"));
        app.MapGet("/qrcode/{id}.png", (int id) => Results.Bytes(Png.Pattern(id), "image/png"));
        app.MapGet("/{page}", (string page) => Results.Text($"<html><body><h1>{page}</h1><p>GalroZa stand-in server</p></body></html>", "text/html; charset=utf-8"));
        return app;
    }
}

/// <summary>The protocol's encoding: UTF-8 bytes XOR (cid ^ sign[i]), then Base64.</summary>
public static class Crypto
{
    const byte Cid = 58;
    const string Sign = "key";

    public static string Encrypt(string content) => Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(content)));

    public static string Decrypt(string data) => Encoding.UTF8.GetString(Xor(Convert.FromBase64String(data)));

    static byte[] Xor(byte[] bytes)
    {
        for (int i = 0; i < bytes.Length; i++)
        {
            bytes[i] = (byte)(bytes[i] ^ Cid ^ Sign[i % Sign.Length]);
        }
        return bytes;
    }
}

public class Api
{
    const int LatestVersion = 1;

    readonly string root;
    int nextWxLoginId;
    readonly Dictionary<int, DateTime> wxLogins = new();

    public Api(string root)
    {
        this.root = root;
    }

    /// <summary>Request: ReqObj, or ReqMsg {data} when encrypted. Reply: ErrInfo {errCode, errMsg, data}.</summary>
    public JsonObject Handle(string name, JsonNode body)
    {
        bool isEncrypted = body["data"] != null;
        JsonNode reqObj = isEncrypted ? JsonNode.Parse(Crypto.Decrypt((string)body["data"])) : body;
        JsonNode apiParams = JsonNode.Parse((string)reqObj["apiParams"] ?? "{}");
        JsonNode reqData = JsonNode.Parse((string)reqObj["reqData"] ?? "{}") ?? new JsonObject();
        JsonObject rspData;
        lock (this)
        {
            rspData = Answer(name, apiParams, reqData);
        }
        if (rspData == null)
        {
            return new JsonObject { ["errCode"] = 404, ["errMsg"] = "未知接口: " + name, ["data"] = null };
        }
        string rspObj = new JsonObject { ["dataIndex"] = (long)reqObj["dataIndex"], ["rspData"] = rspData.ToJsonString() }.ToJsonString();
        JsonNode data = isEncrypted ? new JsonObject { ["data"] = Crypto.Encrypt(rspObj) } : JsonNode.Parse(rspObj);
        return new JsonObject { ["errCode"] = 0, ["errMsg"] = "", ["data"] = data };
    }

    JsonObject Answer(string name, JsonNode apiParams, JsonNode reqData)
    {
        int uid = (int?)apiParams["uid"] ?? 0;
        // The device id the program sends once it has one, else one derived from its device number.
        int deviceId = (int?)apiParams["deviceID"] is int sent && sent != 0 ? sent : Math.Abs(((string)apiParams["deviceNum"] ?? "").Aggregate(17, (h, c) => h * 31 + c)) % 900000 + 100000;
        string deviceCode = $"{deviceId}-{uid}";
        switch (name)
        {
            case "OnlineMessage":
                return new JsonObject
                {
                    ["DeviceID"] = deviceId, ["Uid"] = uid, ["TryUseDayCount"] = 0, ["IsShowTryUseTimeTip"] = 1,
                    ["Desc"] = $"设备 {deviceCode} 已上线（{reqData["OsCaption"]}）", ["IsToWxLogin"] = uid == 0 ? 1 : 0,
                    ["KeFuBtnTitle"] = "客服", ["KeFuCopyContent"] = "kefu-" + deviceId, ["KeFuWxAccount"] = "kefu-" + deviceId,
                    ["HelpPageUrl"] = root + "/help", ["OfficialWebsitePageUrl"] = root + "/home", ["UserCenterPageUrl"] = root + "/user",
                };
            case "GetProfileMessage":
                return new JsonObject { ["HelpPageUrl"] = root + "/help", ["OfficialWebsitePageUrl"] = root + "/home", ["UserCenterPageUrl"] = root + "/user" };
            case "CheckCanUseMessage":
                return new JsonObject
                {
                    ["DealType"] = 1, ["DealTip"] = "未授权", ["DealUrl"] = root + "/buy", ["CancelActionTitle"] = "退出", ["AckActionTitle"] = "购买授权",
                    ["AuthAppUrl"] = root + "/buy", ["AckActionType"] = 1, ["Desc"] = "未授权", ["TopTip"] = "", ["ValidEndAt"] = "", ["IsShowValidEndAt"] = 0,
                    ["IsToWxLogin"] = uid == 0 ? 1 : 0, ["WinTitle"] = "授权检查", ["WinWidth"] = 440,
                    ["MainTitle"] = "当前设备未授权", ["SubTitle"] = deviceCode,
                    ["Show1_IsShow"] = 1, ["Show1_Title"] = "联系客服", ["Show1_Tip"] = "kefu-" + deviceId, ["Show1_ImageUrl"] = "", ["Show1_ImageMaxHeight"] = 150,
                    ["Show2_IsShow"] = 0, ["Show2_Title"] = "", ["Show2_Tip"] = "", ["Show2_ImageUrl"] = "", ["Show2_ImageMaxHeight"] = 150,
                    ["Show3_IsShow"] = 1, ["Show3_Title"] = "购买授权", ["Show3_Tip"] = "购买后重启程序", ["Show3_ButtonTitle"] = "打开购买页",
                    ["Show3_ButtonOpenUrl"] = root + "/buy", ["Show3_ButtonOpenUrlInInnerWebView"] = 0,
                };
            case "WxGetLoginQrCodeMessage":
                int id = ++nextWxLoginId;
                wxLogins[id] = DateTime.UtcNow;
                return new JsonObject { ["WxLoginID"] = id, ["WxLoginQrUrl"] = $"{root}/qrcode/{id}.png", ["WxIconUrl"] = "", ["WxLoginTip"] = "请使用微信扫码登录", ["CheckTimeStepLenSeconds"] = 1 };
            case "WxCheckLoginResultMessage":
                int loginId = (int?)reqData["WxLoginID"] ?? 0;
                // Sign-in is not rebuilt: a code is never scanned, and it expires after two minutes.
                bool expired = !wxLogins.TryGetValue(loginId, out DateTime createdAt) || DateTime.UtcNow - createdAt > TimeSpan.FromMinutes(2);
                return new JsonObject { ["IsRefreshQrCode"] = expired ? 1 : 0, ["IsScanQrCode"] = 0, ["IsLoginOK"] = 0, ["Uid"] = 0, ["Token"] = "", ["LoginFailTip"] = expired ? "二维码已过期" : "" };
            case "GetLatestVersionMessage":
                int version = (int?)reqData["Version"] ?? 0;
                return new JsonObject
                {
                    ["IsHasNewVersion"] = version < LatestVersion ? 1 : 0, ["NewVersionTitle"] = $"版本 {LatestVersion}",
                    ["DownloadUrl"] = $"{root}/download/GalroZaSetup-{LatestVersion}.exe",
                };
            default:
                return null;
        }
    }
}

/// <summary>
/// The quote and search service: a small table of stocks, answered in the '~'-separated reply
/// format StockApi_FeiQi reads. Prices move with the minute of the request around each stock's
/// previous close.
/// </summary>
public static class Stocks
{
    record Stock(string Market, string Code, string Name, string PinYin, decimal PrevClose);

    static readonly Stock[] Table =
    {
        new("sh", "600519", "贵州茅台", "gzmt", 1459.63m),
        new("sh", "601318", "中国平安", "zgpa", 52.10m),
        new("sh", "600036", "招商银行", "zsyh", 41.35m),
        new("sz", "000001", "平安银行", "payh", 11.02m),
        new("sz", "000858", "五粮液", "wly", 128.40m),
        new("sz", "300750", "宁德时代", "ndsd", 251.80m),
    };

    public static string Quote(string q)
    {
        var sb = new StringBuilder();
        foreach (string id in q.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            Stock s = Table.FirstOrDefault(t => t.Market + t.Code == id.Trim().ToLowerInvariant());
            if (s != null)
            {
                sb.Append("v_").Append(s.Market).Append(s.Code).Append("=\"").Append(string.Join("~", Fields(s, DateTime.Now))).Append("\";\n");
            }
        }
        return sb.ToString();
    }

    static string[] Fields(Stock s, DateTime at)
    {
        // -3% .. +3% around the previous close, following the minute of the day.
        decimal rate = (decimal)Math.Round(Math.Sin((at.Hour * 60 + at.Minute + s.Code.Sum(c => c)) / 20.0) * 3, 2);
        decimal price = Math.Round(s.PrevClose * (1 + rate / 100), 2);
        decimal step = Math.Max(0.01m, Math.Round(price / 1000, 2));
        long volume = 10000 + at.Minute * 137 + s.Code.Sum(c => c);
        var f = Enumerable.Repeat("--", 50).ToArray();
        f[0] = s.Market == "sh" ? "1" : "51";
        f[1] = s.Name; f[2] = s.Code; f[3] = F(price); f[4] = F(s.PrevClose); f[5] = F(s.PrevClose);
        f[6] = volume.ToString(); f[7] = (volume / 2 + 17).ToString(); f[8] = (volume / 2 - 17).ToString();
        for (int level = 1; level <= 5; level++)
        {
            f[7 + level * 2] = F(price - step * level); f[8 + level * 2] = (100 * level).ToString();
            f[17 + level * 2] = F(price + step * (level - 1)); f[18 + level * 2] = (90 * level).ToString();
        }
        f[29] = (at.Second + 1).ToString();
        f[30] = at.ToString("yyyyMMddHHmmss");
        f[31] = F(price - s.PrevClose); f[32] = F(rate);
        f[33] = F(Math.Max(price, s.PrevClose)); f[34] = F(Math.Min(price, s.PrevClose));
        f[37] = F(price * volume * 100 / 10000); f[38] = "0.41";
        f[44] = F(price * 12.56m); f[45] = F(price * 12.56m); f[49] = "1.02";
        return f;
    }

    static string F(decimal d) => d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>Matches code, name or pinyin; reply v_hint="sh~600519~贵州茅台~gzmt~GP-A^...".</summary>
    public static string Search(string key)
    {
        key = key.Trim().ToLowerInvariant();
        var items = Table.Where(t => key.Length > 0 && (t.Code.Contains(key) || t.Name.Contains(key) || t.PinYin.Contains(key)))
            .Select(t => $"{t.Market}~{t.Code}~{t.Name}~{t.PinYin}~GP-A");
        return "v_hint=\"" + string.Join("^", items) + "\";\n";
    }
}

/// <summary>A small black-and-white PNG whose pattern follows the id.</summary>
public static class Png
{
    public static byte[] Pattern(int id)
    {
        const int cells = 21, scale = 8, size = cells * scale;
        var raw = new MemoryStream();
        uint seed = (uint)id * 2654435761u;
        var dark = new bool[cells, cells];
        for (int y = 0; y < cells; y++)
            for (int x = 0; x < cells; x++)
                dark[y, x] = ((seed = seed * 1103515245 + 12345) >> 16 & 1) == 1;
        for (int y = 0; y < size; y++)
        {
            raw.WriteByte(0);
            for (int x = 0; x < size; x++)
                raw.WriteByte(dark[y / scale, x / scale] ? (byte)0 : (byte)255);
        }
        var idat = new MemoryStream();
        using (var z = new System.IO.Compression.ZLibStream(idat, System.IO.Compression.CompressionLevel.Optimal, true))
            raw.WriteTo(z);
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        byte[] header = new byte[13];
        WriteInt(header, 0, size);
        WriteInt(header, 4, size);
        header[8] = 8; // 8-bit greyscale
        Chunk(png, "IHDR", header);
        Chunk(png, "IDAT", idat.ToArray());
        Chunk(png, "IEND", Array.Empty<byte>());
        return png.ToArray();
    }

    static void WriteInt(byte[] b, int at, int v)
    {
        b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
    }

    static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        return ~crc;
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        byte[] len = new byte[4];
        WriteInt(len, 0, data.Length);
        s.Write(len);
        byte[] typeAndData = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        s.Write(typeAndData);
        byte[] crc = new byte[4];
        WriteInt(crc, 0, (int)Crc32(typeAndData));
        s.Write(crc);
    }
}
