// The engine stand-in keeps global state (scene, time, paths), so the tests run one at a time.
using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// A data folder (GAME_DATA) holding the table rows the tests read; tables load once a run, so every test shares it.
static class GameData
{
	static string s_dir;

	public static void Use()
	{
		if (s_dir == null)
		{
			s_dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
			Directory.CreateDirectory(Path.Combine(s_dir, "Data"));
			Table("AttributeNameStruct", "[{\"ID\":1,\"AttributeType\":5,\"Name\":\"Attack\",\"IsPercent\":0},{\"ID\":2,\"AttributeType\":120,\"Name\":\"Crit\",\"IsPercent\":1}]");
			Table("ColorStruct", "[{\"ID\":3,\"Rank\":2,\"SubRank\":2}]");
			Table("UITextStruct", "[{\"ID\":103280,\"Name\":\"Alley\"},{\"ID\":103290,\"Name\":\"Assault\"},{\"ID\":103300,\"Name\":\"Blaster\"},{\"ID\":103310,\"Name\":\"Gunner\"}]");
			Table("EquipEffectStruct", "[{\"ID\":1,\"Name\":\"Set2\",\"Note\":\"needs 2\",\"NeedSuitRank\":2,\"IconName\":\"set_icon\"}]");
			Directory.CreateDirectory(Path.Combine(s_dir, "Resources"));
			File.WriteAllText(Path.Combine(s_dir, "Resources", "hello.txt"),
				"function main() end\nfunction InitMyGameObject(go) go.name = HelloWorld.HelloWorldString() .. '/' .. HelloWorld():getHelloWorld() end");
			Environment.SetEnvironmentVariable("GAME_DATA", s_dir);
		}
		UnityEngine.EngineLoop.Reset();
	}

	static void Table(string name, string json) => File.WriteAllText(Path.Combine(s_dir, "Data", name + ".txt"), json);
}
