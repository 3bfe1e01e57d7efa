// Stand-in for the SLua Unity binding: the Lua state is handed on to the NLua interpreter; the
// generated Lua_* binding classes expose their C# type to Lua under its name.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SLua
{
	[Flags]
	public enum LuaSvrFlag { LSF_BASIC = 0, LSF_DEBUG = 1, LSF_EXTLIB = 2, LSF_3RDDLL = 4 }

	[AttributeUsage(AttributeTargets.Class)]
	public class LuaBinderAttribute : Attribute
	{
		public int order;
		public LuaBinderAttribute(int order) { this.order = order; }
	}

	public class LuaFunction
	{
		readonly NLua.LuaFunction function;
		internal LuaFunction(NLua.LuaFunction function) { this.function = function; }
		public object call(params object[] args) { object[] r = function.Call(args); return r != null && r.Length > 0 ? r[0] : null; }
	}

	public class LuaState
	{
		static readonly Dictionary<IntPtr, LuaState> s_states = new Dictionary<IntPtr, LuaState>();
		internal readonly NLua.Lua lua = new NLua.Lua();

		public LuaState()
		{
			lua.LoadCLRPackage();
			s_states[L] = this;
		}

		public IntPtr L { get { return lua.State.Handle; } }
		public static LuaState get(IntPtr l) { return s_states[l]; }

		public LuaFunction getFunction(string name)
		{
			NLua.LuaFunction f = lua.GetFunction(name);
			return f == null ? null : new LuaFunction(f);
		}

		public object doString(string chunk) { object[] r = lua.DoString(chunk); return r != null && r.Length > 0 ? r[0] : null; }
	}

	/// <summary>The server: creates the state, runs every [LuaBinder] class's bind list, and starts scripts.</summary>
	public class LuaSvr
	{
		public LuaState luaState;

		public void init(Action<int> tick, Action complete, LuaSvrFlag flag = LuaSvrFlag.LSF_BASIC)
		{
			luaState = new LuaState();
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(assembly))
					if (t.IsDefined(typeof(LuaBinderAttribute), false))
					{
						var list = (Action<IntPtr>[])t.GetMethod("GetBindList").Invoke(null, null);
						for (int i = 0; i < list.Length; i++) { list[i](luaState.L); if (tick != null) tick(i * 100 / list.Length); }
					}
			if (complete != null) complete();
		}

		/// <summary>Runs the script Resources/&lt;name&gt;.txt (or .lua) and then its main(), if it has one.</summary>
		public object start(string main)
		{
			string folder = Path.Combine(Application.dataPath, "Resources");
			string file = File.Exists(Path.Combine(folder, main + ".txt")) ? Path.Combine(folder, main + ".txt") : Path.Combine(folder, main + ".lua");
			luaState.lua.DoFile(file);
			LuaFunction f = luaState.getFunction("main");
			return f == null ? null : f.call();
		}

		static Type[] SafeTypes(System.Reflection.Assembly a)
		{
			try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return Array.FindAll(e.Types, t => t != null); }
		}
	}

	/// <summary>Base of the generated bindings: exposes a C# type to Lua as a global of its name.</summary>
	public class LuaObject
	{
		protected static void reg(IntPtr l, string typeName, string luaName)
		{
			Type type = Type.GetType(typeName) ?? EngineLoop.FindType(typeName);
			if (type == null) return;
			LuaState.get(l).lua.DoString("luanet.load_assembly('" + type.Assembly.GetName().Name + "') " + luaName + " = luanet.import_type('" + type.FullName + "')");
		}
	}
}
