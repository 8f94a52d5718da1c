// Part of the stand-in for the Unity engine: turns a file (name + bytes) into an asset, for Resources and bundles.
//
// Formats by extension:
//   .txt .bytes .json .lua .xml .csv  -> TextAsset (text, bytes)
//   .png .jpg                         -> Texture2D (size from the header); a Sprite when a Sprite is asked for
//   .prefab                           -> GameObject template (inactive, never awake) that Instantiate copies
//   .asset                            -> ScriptableObject
//   others                            -> whatever AssetFactory.Register(ext, maker) adds (e.g. ".wav" -> AudioClip)
//
// Prefab / scriptable object JSON:
//   { "name": "Panel", "active": true, "layer": 5, "tag": "Untagged",
//     "components": [ { "type": "UnityEngine.RectTransform", "fields": { "anchorMin": [0,0], "sizeDelta": {"x":100,"y":50} } },
//                     { "type": "ReferenceCollector", "fields": { "data": [ { "key": "ok", "gameObject": "Buttons/Ok" } ] } } ],
//     "children": [ { "name": "Buttons", "children": [ ... ] } ] }
//   "type": full type name (a unique short name also works), looked up in every loaded assembly.
//   "fields": member name -> value; a field of any access or a settable property, walking base classes.
//     numbers, strings, bools; enums by name or number; arrays/lists as JSON arrays; structs and
//     [Serializable] classes as objects; engine structs (Vector2/3/4, Color, Rect ...) also as [x, y, ...].
//   A reference to an engine object is a string:
//     "."                     the prefab root GameObject
//     "Buttons/Ok"            the GameObject at that path below the root (inactive ones included)
//     "Buttons/Ok:UnityEngine.UI.Button"   a component of it (full or short type name); ".:Type" on the root
//     "@UI/Sprites/bg"        an asset loaded with Resources.Load (path as Resources.Load takes it)
//     null or ""              none
//   A field whose type is a GameObject or Component without ":Type" gets the GameObject or its component
//   of the field's type. A scriptable object file has one entry in "components", of a ScriptableObject type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class AssetFactory
    {
        public delegate Object Maker(string name, byte[] bytes, Type wanted);

        static readonly Dictionary<string, Maker> makers = new Dictionary<string, Maker>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        static AssetFactory()
        {
            foreach (string ext in new[] { ".txt", ".bytes", ".json", ".lua", ".xml", ".csv" })
                makers[ext] = (name, bytes, wanted) => new TextAsset(bytes) { name = name };
            makers[".png"] = makers[".jpg"] = MakeImage;
            makers[".prefab"] = makers[".asset"] = (name, bytes, wanted) => LoadJson(name, bytes, null);
            RegisterPlatformAssets();
            RegisterBundleAssets();
            RegisterGraphicsAssets();
        }
        // other parts of the stand-in register their kinds here
        static partial void RegisterPlatformAssets();
        static partial void RegisterBundleAssets();
        static partial void RegisterGraphicsAssets();

        public static void Register(string extension, Maker maker) { lock (makers) makers[extension] = maker; }
        public static bool Handles(string fileName) { lock (makers) return makers.ContainsKey(Path.GetExtension(fileName)); }

        // fileName carries the extension that picks the maker; the asset is named without it.
        // loadReference resolves "@path" references of prefabs (default: Resources.Load).
        public static Object Create(string fileName, byte[] bytes, Type wanted = null, Func<string, Type, Object> loadReference = null)
        {
            Maker maker;
            lock (makers) makers.TryGetValue(Path.GetExtension(fileName), out maker);
            if (maker == null) return null;
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".prefab" || ext == ".asset") return LoadJson(name, bytes, loadReference);
            return maker(name, bytes, wanted ?? typeof(Object));
        }

        static Object MakeImage(string name, byte[] bytes, Type wanted)
        {
            var tex = new Texture2D(2, 2) { name = name };
            tex.LoadImage(bytes);
            if (wanted == typeof(Sprite)) return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            return tex;
        }

        public static Type FindType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out Type found)) return found;
                found = Search(name);
                if (found == null) { try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { } found = Search(name); }
                if (found != null) types[name] = found;
                return found;
            }
        }
        static Type Search(string name)
        {
            Type shortMatch = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null) return t;
                if (shortMatch != null || a.IsDynamic) continue;
                try { foreach (Type x in a.GetTypes()) if (x.Name == name && typeof(Object).IsAssignableFrom(x)) { shortMatch = x; break; } }
                catch (ReflectionTypeLoadException) { }
            }
            return shortMatch;
        }

        // ---- prefab / scriptable object JSON ----
        static Object LoadJson(string name, byte[] bytes, Func<string, Type, Object> loadReference)
        {
            using (JsonDocument doc = JsonDocument.Parse(bytes, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                JsonElement rootJson = doc.RootElement;
                var ctx = new Context { load = loadReference ?? Resources.Load, file = name };
                if (rootJson.TryGetProperty("components", out JsonElement comps) && comps.GetArrayLength() > 0)
                {
                    Type t = ctx.TypeOf(comps[0]);
                    if (t != null && typeof(ScriptableObject).IsAssignableFrom(t))
                    {
                        var so = (ScriptableObject)New(t);
                        so.name = name;
                        ctx.SetMembers(so, comps[0]);
                        (so as ISerializationCallbackReceiver)?.OnAfterDeserialize();
                        Messages.Send(so, "Awake");
                        Messages.Send(so, "OnEnable");
                        return so;
                    }
                }
                var pending = new List<(Component, JsonElement)>();
                GameObject root;
                EngineLoop.loading++;
                try
                {
                    root = ctx.Build(rootJson, null, pending);
                    ctx.root = root;
                    foreach (var (c, json) in pending) ctx.SetMembers(c, json);
                    foreach (var r in root.GetComponentsInChildren<ISerializationCallbackReceiver>(true)) r.OnAfterDeserialize();
                }
                finally { EngineLoop.loading--; }
                return root;
            }
        }

        internal static object New(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        class Context
        {
            public Func<string, Type, Object> load;
            public string file;
            public GameObject root;

            public Type TypeOf(JsonElement comp)
            {
                string n = comp.TryGetProperty("type", out JsonElement t) ? t.GetString() : null;
                Type type = n == null ? null : FindType(n);
                if (type == null) Debug.LogError("Prefab " + file + ": unknown type " + n);
                return type;
            }

            public GameObject Build(JsonElement json, Transform parent, List<(Component, JsonElement)> pending)
            {
                var go = new GameObject(json.TryGetProperty("name", out JsonElement n) ? n.GetString() : file);
                if (parent == null) go.asset = true; else go.transform.SetParent(parent, false);
                if (json.TryGetProperty("active", out JsonElement a)) go.SetActiveSilently(a.GetBoolean());
                if (json.TryGetProperty("layer", out JsonElement l)) go.layer = l.GetInt32();
                if (json.TryGetProperty("tag", out JsonElement tg)) go.tag = tg.GetString();
                if (json.TryGetProperty("components", out JsonElement comps))
                    foreach (JsonElement comp in comps.EnumerateArray())
                    {
                        Type t = TypeOf(comp);
                        if (t == null) continue;
                        Component c = t == typeof(Transform) ? go.transform : go.GetComponent(t) ?? go.AddComponent(t);
                        if (t == typeof(RectTransform)) c = go.transform;
                        if (c != null) pending.Add((c, comp));
                    }
                if (json.TryGetProperty("children", out JsonElement children))
                    foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, pending);
                return go;
            }

            public void SetMembers(object target, JsonElement comp)
            {
                if (!comp.TryGetProperty("fields", out JsonElement fields)) return;
                foreach (JsonProperty p in fields.EnumerateObject()) SetMember(target, p.Name, p.Value);
            }

            const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            void SetMember(object target, string member, JsonElement value)
            {
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(member, All);
                    if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
                    PropertyInfo p = t.GetProperty(member, All);
                    if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
                }
                Debug.LogWarning("Prefab " + file + ": " + target.GetType().Name + " has no member " + member);
            }

            object Convert(JsonElement v, Type type)
            {
                if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
                if (typeof(Object).IsAssignableFrom(type)) return Reference(v.GetString(), type);
                if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
                if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
                if (type == typeof(bool)) return v.GetBoolean();
                if (type == typeof(char)) return v.GetString()[0];
                if (type.IsPrimitive) return System.Convert.ChangeType(v.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
                if (type.IsArray)
                {
                    Type et = type.GetElementType();
                    Array arr = Array.CreateInstance(et, v.GetArrayLength());
                    int i = 0;
                    foreach (JsonElement e in v.EnumerateArray()) arr.SetValue(Convert(e, et), i++);
                    return arr;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, type.GetGenericArguments()[0]));
                    return list;
                }
                object obj = New(type);
                if (v.ValueKind == JsonValueKind.Array)
                {
                    FieldInfo[] fs = type.GetFields(All);
                    int i = 0;
                    foreach (JsonElement e in v.EnumerateArray()) if (i < fs.Length) { fs[i].SetValue(obj, Convert(e, fs[i].FieldType)); i++; }
                }
                else foreach (JsonProperty p in v.EnumerateObject()) SetMember(obj, p.Name, p.Value);
                (obj as ISerializationCallbackReceiver)?.OnAfterDeserialize();
                return obj;
            }

            Object Reference(string r, Type type)
            {
                if (string.IsNullOrEmpty(r)) return null;
                if (r[0] == '@') return load(r.Substring(1), typeof(Component).IsAssignableFrom(type) ? typeof(GameObject) : type) is Object o ? Fit(o, type, null) : null;
                int colon = r.IndexOf(':');
                string path = colon < 0 ? r : r.Substring(0, colon);
                Transform t = path == "." || path == "" ? root.transform : root.transform.Find(path);
                if (t == null) { Debug.LogWarning("Prefab " + file + ": no object at " + r); return null; }
                return Fit(t.gameObject, type, colon < 0 ? null : r.Substring(colon + 1));
            }

            static Object Fit(Object o, Type type, string componentType)
            {
                GameObject go = o as GameObject;
                if (go == null) return type.IsInstanceOfType(o) ? o : null;
                if (componentType != null) return go.GetComponent(componentType) ?? go.GetComponent(FindType(componentType) ?? typeof(void));
                if (type.IsInstanceOfType(go)) return go;
                return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            }
        }
    }
}
