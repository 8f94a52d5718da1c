// Part of the stand-in for the game's servers: the hot-update download site.
//
// Serves one version folder (Server.Root) for any URL <prefix>/<platform>/<channel>/<versionCode>/<rest>,
// whatever the host, prefix, platform, channel and version: only <rest> is looked at.
//   Version.json               the file Root/Version.json as it is
//   common/common.json         ResConfig computed from Root/common (unless that file exists)
//   game/game.json             ResConfig computed from Root/game (unless that file exists)
//   code/code.json             FileVersionInfo of the one entry of Root/code (unless that file exists)
//   <dir>/<name>               the file Root/<dir>/<name>, or the folder Root/<dir>/<name> packed as a bundle,
//                              or for <name> == <dir> ("common", "game") the manifest bundle of <dir>
//   anything else              the file Root/<last segment>, else 404
// Lists hold every entry of the folder with its size and lowercase MD5, keyed by the file name.
// Bundle format (the engine stand-in's): a zip of the folder's assets in their plain formats; a bundle's
// dependencies in an entry AssetBundleManifest.json (a JSON array in the bundle folder), and the manifest
// bundle of a folder holds AssetBundleManifest.json = {"<bundle>": [deps], ...} for its bundle folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace StubServer
{
    public static class DownloadSite
    {
        public const string ManifestEntry = "AssetBundleManifest.json";
        static readonly string[] Dirs = { "common", "code", "game" };

        public static void Handle(Server server, Request req, Response res)
        {
            string[] segs = req.Path.Trim('/').Split('/');
            string name = segs[segs.Length - 1];
            string dir = segs.Length > 1 ? segs[segs.Length - 2] : "";
            byte[] data = null;
            if (Array.IndexOf(Dirs, dir) >= 0)
            {
                data = Entry(server.Root, dir, name);
            }
            else if (name.Length > 0 && File.Exists(Path.Combine(server.Root, name)))
            {
                data = File.ReadAllBytes(Path.Combine(server.Root, name));
            }
            if (data == null)
            {
                res.Text("not found: " + req.Path, status: 404);
                return;
            }
            res.Bytes(data, name.EndsWith(".json") ? "application/json" : "application/octet-stream");
        }

        static byte[] Entry(string root, string dir, string name)
        {
            string folder = Path.Combine(root, dir);
            string path = Path.Combine(folder, name);
            if (File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }
            if (Directory.Exists(path))
            {
                return Pack(path);
            }
            if (name == dir + ".json" || (dir == "code" && name == "code.json"))
            {
                var list = Entries(folder).Select(e => new Dictionary<string, object> { ["File"] = e.Key, ["MD5"] = Md5(e.Value), ["Size"] = e.Value.Length }).ToList();
                object json;
                if (dir == "code")
                {
                    json = list.FirstOrDefault() ?? new Dictionary<string, object> { ["File"] = "common@code", ["MD5"] = "", ["Size"] = 0 };
                }
                else
                {
                    json = new Dictionary<string, object>
                    {
                        ["Id"] = 0,
                        ["Url"] = "{$PREFIX}/{$PATHNAME}/{$NAME}",
                        ["ResVersion"] = ResVersion(root),
                        ["ResTotalSize"] = 0,
                        ["FileInfoDict"] = list.ToDictionary(e => (string)e["File"], e => e),
                    };
                }
                return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(json));
            }
            if (name == dir && dir != "code")
            {
                return ManifestBundle(folder);
            }
            return null;
        }

        /// <summary>The downloadable entries of a list folder by file name: files, bundle folders packed, and the manifest bundle.</summary>
        static SortedDictionary<string, byte[]> Entries(string folder)
        {
            var result = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
            if (!Directory.Exists(folder))
            {
                return result;
            }
            string dir = Path.GetFileName(folder);
            foreach (string f in Directory.GetFiles(folder))
            {
                string n = Path.GetFileName(f);
                if (!n.StartsWith(".") && n != dir + ".json" && n != "code.json")
                {
                    result[n] = File.ReadAllBytes(f);
                }
            }
            foreach (string d in Directory.GetDirectories(folder))
            {
                result[Path.GetFileName(d)] = Pack(d);
            }
            if (dir != "code" && Directory.GetDirectories(folder).Length > 0 && !result.ContainsKey(dir))
            {
                result[dir] = ManifestBundle(folder);
            }
            return result;
        }

        static int ResVersion(string root)
        {
            try
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "Version.json")));
                return doc.RootElement.TryGetProperty("ResVersion", out var v) ? v.GetInt32() : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static byte[] ManifestBundle(string folder)
        {
            var map = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            foreach (string d in Directory.GetDirectories(folder))
            {
                string deps = Path.Combine(d, ManifestEntry);
                map[Path.GetFileName(d)] = File.Exists(deps) ? JsonSerializer.Deserialize<string[]>(File.ReadAllText(deps)) : new string[0];
            }
            return Zip(new SortedDictionary<string, byte[]>(StringComparer.Ordinal) { [ManifestEntry] = JsonSerializer.SerializeToUtf8Bytes(map) });
        }

        /// <summary>Packs a bundle folder: every file under it, by relative path with "/".</summary>
        public static byte[] Pack(string folder)
        {
            var files = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
            foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                files[Path.GetRelativePath(folder, f).Replace('\\', '/')] = File.ReadAllBytes(f);
            }
            return Zip(files);
        }

        /// <summary>Same files give the same bytes (fixed entry times), so the MD5 of a bundle only changes with its content.</summary>
        static byte[] Zip(SortedDictionary<string, byte[]> files)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (var kv in files)
                {
                    var e = zip.CreateEntry(kv.Key, CompressionLevel.Optimal);
                    e.LastWriteTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
                    using var s = e.Open();
                    s.Write(kv.Value, 0, kv.Value.Length);
                }
            }
            return ms.ToArray();
        }

        public static string Md5(byte[] data) => Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
    }
}
