using System.IO;
using System.IO.Compression;
using System.Linq;
using ETModel;
using UnityEngine;

namespace Hall.Tests
{
	/// <summary>The code bundle as the download leaves it, holding a test's scripts, and LuaManager started on it as Init starts it (in a fresh Game.Scene).</summary>
	internal static class CodeBundle
	{
		/// <summary>A fresh Game.Scene with the event system of the project's assembly, whatever an earlier test left.</summary>
		public static void NewScene()
		{
			_ = Game.Scene;
			Game.Close();
			Game.EventSystem.Add(DLLType.Model, typeof(LuaManager).Assembly);
		}

		public static LuaManager Start(string main, params (string name, string text)[] more)
		{
			string bundle = Path.Combine(PathHelper.AppResPersistentPath, LuaManager.CodeBundle);
			Directory.CreateDirectory(PathHelper.AppResPersistentPath);
			File.Delete(bundle);
			using (ZipArchive zip = ZipFile.Open(bundle, ZipArchiveMode.Create))
			{
				foreach (var (name, text) in more.Prepend(("Main.lua", main)))
				{
					using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text);
				}
			}
			// the scene is the test's own, so no script of an earlier test is cached
			if (Game.Scene.GetComponent<ResourcesComponent>() == null) Game.Scene.AddComponent<ResourcesComponent>();
			return new GameObject("LuaManager").AddComponent<LuaManager>();
		}

		/// <summary>The value of a Lua expression, e.g. a global the scripts set.</summary>
		public static object Get(this LuaManager manager, string expression) => manager.Lua.DoString("return " + expression)[0];
	}
}
