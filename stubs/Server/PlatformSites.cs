// Part of the stand-in for the game's servers: the settings server (config.example, settings.example)
// and the public-IP lookup hosts (whois.pconline.com.cn answers GBK JSON, pv.sohu.com a script line).
// The settings reply is built from the posted device facts; the IP lookup reports the caller's address,
// which is the loopback address here (X-Forwarded-For when a request carries it).
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StubServer
{
    public static class PlatformSites
    {
        const string SettingsPath = "/PlanManage/GamePlanApi/GetResult";

        static PlatformSites()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>Answers a request for one of these sites into res and returns true; false leaves it to the next handler.</summary>
        public static bool TryHandle(Request req, Response res)
        {
            switch (req.Host)
            {
                case "config.example":
                case "settings.example":
                    Settings(req, res);
                    return true;
                case "whois.pconline.com.cn":
                    if (req.Path != "/ipJson.jsp") return NotFound(res);
                    var info = new JsonObject
                    {
                        ["ip"] = Caller(req), ["pro"] = "", ["proCode"] = "", ["city"] = "", ["cityCode"] = "",
                        ["region"] = "", ["regionCode"] = "", ["addr"] = "本机地址", ["regionNames"] = "", ["err"] = ""
                    };
                    res.Bytes(Encoding.GetEncoding("GBK").GetBytes(info.ToJsonString(Unescaped)), "application/json; charset=GBK");
                    return true;
                case "pv.sohu.com":
                    if (req.Path != "/cityjson") return NotFound(res);
                    var city = new JsonObject { ["cip"] = Caller(req), ["cid"] = "", ["cname"] = "本机地址" };
                    res.Text("var returnCitySN = " + city.ToJsonString(Unescaped) + ";", "application/javascript; charset=utf-8");
                    return true;
            }
            return false;
        }

        static readonly JsonSerializerOptions Unescaped = new JsonSerializerOptions
        {
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        static string Caller(Request req)
        {
            string forwarded = req.Header("X-Forwarded-For");
            return string.IsNullOrEmpty(forwarded) ? "127.0.0.1" : forwarded.Split(',')[0].Trim();
        }

        static bool NotFound(Response res)
        {
            res.Text("not found", status: 404);
            return true;
        }

        /// <summary>
        /// POST {ip, cityCode, mac, channel, version, system, cityName}: the reply carries the plan for
        /// that device (code 0), or code -1 with the reason when the request lacks them.
        /// </summary>
        static void Settings(Request req, Response res)
        {
            if (req.Path != SettingsPath) { NotFound(res); return; }
            if (req.Method != "POST") { res.Text("{\"code\":-1,\"msg\":\"POST only\"}", "application/json", 405); return; }
            JsonObject device;
            try
            {
                device = JsonNode.Parse(req.BodyText) as JsonObject;
            }
            catch (JsonException e)
            {
                res.Text(new JsonObject { ["code"] = -1, ["msg"] = "bad json: " + e.Message }.ToJsonString(Unescaped), "application/json", 400);
                return;
            }
            foreach (var key in new[] { "mac", "channel", "version", "system" })
            {
                if (device?[key] == null)
                {
                    res.Text(new JsonObject { ["code"] = -1, ["msg"] = "missing " + key }.ToJsonString(Unescaped), "application/json", 400);
                    return;
                }
            }
            int system = device["system"].GetValue<int>();
            var data = new JsonObject
            {
                ["channel"] = device["channel"].GetValue<int>(),
                ["version"] = device["version"].GetValue<int>(),
                ["platform"] = system == 1 ? "android" : system == 2 ? "ios" : "other",
                ["cityCode"] = (string)device["cityCode"] ?? "",
                ["cityName"] = (string)device["cityName"] ?? "",
                ["ip"] = (string)device["ip"] ?? "",
                ["mac"] = (string)device["mac"],
            };
            res.Text(new JsonObject { ["code"] = 0, ["msg"] = "ok", ["data"] = data }.ToJsonString(Unescaped), "application/json; charset=utf-8");
        }
    }
}
